using System;
using System.IO;
using System.Net;
using Cas.AppSync;
using CASLib.Network;
using ManagementBase.Data;
using Newtonsoft.Json;

// Does the Windows program's part against a running dispatcher (the stand-in in stubs/Dispatcher), and plays
// the phone through DispatcherClient. Window messages go to the window stand-in in stubs/win32, which prints them.
// Usage: AppSyncExample.exe <dispatcher url> <file to upload> [download folder]
class Program : CasAppSync
{
    const string ExampleChannel = "example";

    static void Main(string[] args)
    {
        string url = args[0], file = args[1];
        string folder = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "appsync-downloads");
        Directory.CreateDirectory(folder);
        string err;

        CasAppSync.InitDll("DSN=example");
        CasAppSync.setUrl(url);
        int tan = CasAppSync.RequestTAN3(null, ExampleChannel, "1234567", out err);
        Console.WriteLine("RequestTAN3: {0} {1}", tan, err);

        // The phone enters the TAN.
        var phone = DispatcherClient.CreateForPairing(url, new NetworkCredential("phone", "phone"), ExampleChannel);
        Pairing pairing = phone.RequestPairing(tan, false);
        phone.CommitPairing(tan, false);
        Console.WriteLine("GetPairingStatus2: {0} {1}", CasAppSync.GetPairingStatus2(out err), err);

        string auth;
        Console.WriteLine("GetAuth2: {0} {1}", CasAppSync.GetAuth2(out auth), auth);
        CasAppSync.SetAuthParam2(ExampleChannel, auth);
        Console.WriteLine("desktop {0}, phone {1}", CasAppSync.DeviceIdDesktop, CasAppSync.DeviceIdMobil);

        Console.WriteLine("UploadFile: {0} {1}", CasAppSync.UploadFile("Datei", file, out err), err);

        // The phone sends a documentation to the desktop.
        var toDesktop = DispatcherClient.CreateForContent(url, new NetworkCredential(pairing.InitiandId.ToString(), pairing.Password), ExampleChannel, pairing.InitiatorId);
        toDesktop.UploadString("TierDokumentationBase", JsonConvert.SerializeObject(new TierDokumentationBase { TierId = 42, Zeitpunkt = DateTime.Today }));

        Console.WriteLine("QueryDataQueue: {0} {1}", CasAppSync.QueryDataQueue("*", out err), err);
        Console.WriteLine("DownloadFiles: {0} {1}", CasAppSync.DownloadFiles(folder, 7, out err), err);
        foreach (string qei in Directory.GetFiles(folder, "*.qei"))
            Console.WriteLine("{0}:{1}{2}", qei, Environment.NewLine, File.ReadAllText(qei));

        // The program's own mapping of content ids to types hands the documentation to its window.
        Data2PcProg(new IntPtr(1), DownloadDokumentation(contentId => contentId == "TierDokumentationBase" ? typeof(TierDokumentationBase) : null));

        foreach (var element in toDesktop.ReceiveDataQueue())
            Console.WriteLine("SetStatusDownloaded {0}: {1}", element.ChecksumMD5, CasAppSync.SetStatusDownloaded(element.ContentId, element.ChecksumMD5));
        Console.WriteLine("QueryDataQueue: {0} {1}", CasAppSync.QueryDataQueue("*", out err), err);
    }
}
