using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cas.AppSync;
using CASLib.Network;
using Xunit;

namespace Tests
{
    // Starts the dispatcher stand-in on a free loopback port for the CasAppSync tests.
    public class DispatcherFixture : IDisposable
    {
        public readonly string Url;
        readonly Dispatcher.DispatcherServer _server;

        public DispatcherFixture()
        {
            // Port 0 lets the system choose a free loopback port. The probe is stopped at once so
            // that the server's HttpListener can register that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // No trailing slash is needed, because the server's constructor appends one.
            Url = "http://127.0.0.1:" + port + "/dispatcher-webapp";
            _server = new Dispatcher.DispatcherServer(Url);
            _server.Start();
        }

        /// <summary>
        /// Closing the listener makes GetContext throw in the server's accept loop, which then
        /// returns.
        /// </summary>
        public void Dispose() { _server.Stop(); }
    }

    // CasAppSync keeps its state in static members, so all its tests live in this one class and run in order.
    // The Windows program's part goes through CasAppSync's public calls, the phone's through DispatcherClient.
    public partial class AppSyncTests : IClassFixture<DispatcherFixture>
    {
        const string Channel = "test-channel";
        readonly string _url;

        /// <summary>
        /// xUnit builds a new instance for each test, so this resets the URL and timeout that some
        /// tests change. SetNetworkTimeout(0) puts back the default timeout, as
        /// UrlAndTimeoutSettings checks.
        /// </summary>
        public AppSyncTests(DispatcherFixture fixture)
        {
            _url = fixture.Url;
            CasAppSync.setUrl(_url);
            CasAppSync.SetNetworkTimeout(0);
        }

        /// <summary>
        /// Derives from CasAppSync so that its static members CreateForPairing, Data2PcProg and
        /// DownloadDokumentation can be called here by their simple names.
        /// </summary>
        class Program : CasAppSync
        {
            /// <summary>
            /// The Timeout of a freshly built pairing client is how the tests observe
            /// SetNetworkTimeout.
            /// </summary>
            public static int PairingClientTimeout(string channel) { return CreateForPairing(channel).Timeout; }

            // The calling program's own mapping of content ids to its documentation types.
            public static void DokumentationToWindow(IntPtr hWnd)
            {
                // The comparison is case-sensitive, and every content id other than "Behandlung"
                // maps to null.
                Data2PcProg(hWnd, DownloadDokumentation(contentId => contentId == "Behandlung" ? typeof(Behandlung) : null));
            }
        }

        // The phone's side of a pairing: request and commit the TAN shown on the desktop.
        Pairing PhonePairs(int tan, bool commit = true)
        {
            var phone = DispatcherClient.CreateForPairing(_url, new NetworkCredential("phone", "phone"), Channel);
            Pairing pairing = phone.RequestPairing(tan, false);
            // With commit false, the pairing is requested but not committed, so the desktop's
            // status stays 0.
            if (commit) phone.CommitPairing(tan, false);
            return pairing;
        }

        DispatcherClient PhoneContent(Pairing pairing, Guid receiver)
        {
            // The phone always logs in as InitiandId with the pairing password. Passing InitiandId
            // as receiver reads the phone's own queue, while InitiatorId targets the desktop's
            // queue.
            return DispatcherClient.CreateForContent(_url, new NetworkCredential(pairing.InitiandId.ToString(), pairing.Password), Channel, receiver);
        }

        // Pairs a new desktop and hands the pairing data back to CasAppSync, as the Windows program does after pairing.
        Pairing PairDesktop()
        {
            string err, auth;
            CasAppSync.DeviceIdDesktop = Guid.Empty;
            int tan = CasAppSync.RequestTAN3(null, Channel, "no-initial-device", out err);
            Pairing phone = PhonePairs(tan);
            // GetAuth2 must return 1 here, meaning the pairing is complete. Its auth string is
            // passed on to SetAuthParam2 as the Windows program would pass it.
            Assert.Equal(1, CasAppSync.GetAuth2(out auth));
            CasAppSync.SetAuthParam2(Channel, auth);
            return phone;
        }

        [Fact]
        public void UrlAndTimeoutSettings()
        {
            string url;
            CasAppSync.setUrl("http://localhost:1/x");
            CasAppSync.getUrl(out url);
            Assert.Equal("http://localhost:1/x", url);
            Assert.Equal(url, CasAppSync.UrlDrehscheibe);

            // A timeout of 1234 is taken as given, and 0 restores whatever the default was.
            int byDefault = Program.PairingClientTimeout(Channel);
            CasAppSync.SetNetworkTimeout(1234);
            Assert.Equal(1234, Program.PairingClientTimeout(Channel));
            CasAppSync.SetNetworkTimeout(0);
            Assert.Equal(byDefault, Program.PairingClientTimeout(Channel));
        }

        [Fact]
        public void InitDllStoresConnectionString()
        {
            CasAppSync.InitDll("DSN=Herde;UID=cas");
            // Only checks that the string is kept verbatim in Massive.ConnectConfiguration.
            Assert.Equal("DSN=Herde;UID=cas", Massive.ConnectConfiguration.ConnectionString);
        }

        [Fact]
        public void PairingReachesStatus1OnlyWhenThePhoneCommitted()
        {
            int tan = CasAppSync.RequestTAN(IntPtr.Zero, "4711", Channel);
            Assert.InRange(tan, 100000, 999999);
            string err;
            Assert.Equal(0, CasAppSync.GetPairingStatus2(out err));
            PhonePairs(tan, commit: false);
            Assert.Equal(0, CasAppSync.GetPairingStatus());
            DispatcherClient.CreateForPairing(_url, new NetworkCredential("phone", "phone"), Channel).CommitPairing(tan, false);
            Assert.Equal(1, CasAppSync.GetPairingStatus2(out err));
            Assert.Equal(1, CasAppSync.GetPairingStatus());
        }

        [Fact]
        public void AuthBytesRoundTripIntoDeviceIdsAndPassword()
        {
            Pairing phone = PairDesktop();
            string auth, id;
            CasAppSync.GetAuth2(out auth);
            var bytes = new byte[50];
            Assert.Equal(1, CasAppSync.GetAuth(bytes));
            // Array equality also compares lengths, so the base64 auth from GetAuth2 must decode
            // to exactly the 50 bytes that GetAuth wrote.
            Assert.Equal(Convert.FromBase64String(auth), bytes);

            // Both ids are cleared first, so the following checks prove that SetAuthParam restores
            // them, along with the password and the channel, from the bytes alone.
            CasAppSync.DeviceIdDesktop = CasAppSync.DeviceIdMobil = Guid.Empty;
            CasAppSync.SetAuthParam("other-channel", bytes);
            Assert.Equal("other-channel", CasAppSync.Channel);
            Assert.Equal(phone.InitiatorId, CasAppSync.DeviceIdDesktop);
            Assert.Equal(phone.InitiandId, CasAppSync.DeviceIdMobil);
            Assert.Equal(phone.Password, CasAppSync.PasswordDesktop);
            // Index 0 yields the desktop id and index 1 the mobile id, each with return code 0;
            // index 2 gives -1, as ErrorPaths shows.
            Assert.Equal(0, CasAppSync.GetDeviceId(0, out id));
            Assert.Equal(phone.InitiatorId.ToString(), id);
            Assert.Equal(0, CasAppSync.GetDeviceId(1, out id));
            Assert.Equal(phone.InitiandId.ToString(), id);
        }

        [Fact]
        public void InitialPairingDeviceIsPairedByRequestTan3WithoutId()
        {
            string err, id;
            Guid device = Guid.NewGuid();
            CasAppSync.DeviceIdDesktop = device;
            CasAppSync.Channel = Channel;
            Assert.Equal(0, CasAppSync.UpdatePairingDevice2("firma-1", out err));
#pragma warning disable 618
            Assert.Equal(36, CasAppSync.ReceiveInitialPairingDevice(Channel, "firma-1", out id, out err));
            Assert.Equal(device.ToString(), id);
            Assert.Equal(-20, CasAppSync.ReceiveInitialPairingDevice(Channel, "firma-2", out id, out err));
#pragma warning restore 618

            CasAppSync.DeviceIdDesktop = Guid.Empty;
            // With no desktop id of its own, RequestTAN3 for "firma-1" is expected to pair as the
            // registered device, which the phone then sees as InitiatorId.
            int tan = CasAppSync.RequestTAN3(null, Channel, "firma-1", out err);
            Assert.Equal(device, PhonePairs(tan).InitiatorId);
        }

        [Fact]
        public void UploadFileReachesThePhonesQueue()
        {
            Pairing phone = PairDesktop();
            string file = Path.GetTempFileName(), err;
            File.WriteAllText(file, "{\"TierId\":42}");
            // The file holds 13 UTF-8 bytes, and 13 is also what the synchronous and the finished
            // asynchronous upload are expected to return.
            Assert.Equal(13, CasAppSync.UploadFile("Auftrag", file, out err));

            // The desktop's upload lands in the phone's queue, with the desktop id as sender.
            var queue = PhoneContent(phone, phone.InitiandId).ReceiveDataQueue();
            Assert.Single(queue);
            Assert.Equal(phone.InitiatorId, queue[0].SenderId);
            Assert.Equal("{\"TierId\":42}", PhoneContent(phone, phone.InitiandId).DownloadString(queue[0].ChecksumMD5, "Auftrag"));

            // AbortAsyncUpload returns 0 when nothing is running and 1 when it stopped an upload.
            Assert.Equal(0, CasAppSync.AbortAsyncUpload(out err));
            Assert.Equal(0, CasAppSync.UploadFileAsync("Auftrag", file, out err));
            // A second async upload is refused with -10 while the first is still pending.
            Assert.Equal(-10, CasAppSync.UploadFileAsync("Auftrag", file, out err));
            int status;
            while ((status = CasAppSync.GetAsyncUploadStatus(false, out err)) == 0) Thread.Sleep(50);
            Assert.Equal(13, status);
            Assert.Equal(13, CasAppSync.GetAsyncUploadStatus(true, out err));
            Assert.Equal(-10, CasAppSync.GetAsyncUploadStatus(true, out err));
            // There are now two elements, because neither upload was marked downloaded.
            Assert.Equal(2, PhoneContent(phone, phone.InitiandId).ReceiveDataQueue().Count);

            CasAppSync.UploadFileAsync("Auftrag", file, out err);
            Assert.Equal(1, CasAppSync.AbortAsyncUpload(out err));
            Assert.Equal(0, CasAppSync.AbortAsyncUpload(out err));
        }

        [Fact]
        public void QueueIsCountedAndEmptiedBySetStatusDownloaded()
        {
            Pairing phone = PairDesktop();
            // Here the receiver is the desktop, so the phone fills the desktop's queue.
            var toDesktop = PhoneContent(phone, phone.InitiatorId);
            toDesktop.UploadString("TierDokumentationBase", "{\"TierId\":7}");
            toDesktop.UploadString("Betrieb", "{\"Id\":1}");
            string err;
            // "*" and "" both count every element, and a content id is matched regardless of case.
            Assert.Equal(2, CasAppSync.QueryDataQueue("*", out err));
            Assert.Equal(2, CasAppSync.QueryDataQueue("", out err));
            Assert.Equal(1, CasAppSync.QueryDataQueue("tierdokumentationbase", out err));

            string md5 = toDesktop.ReceiveDataQueue()[0].ChecksumMD5;
            Assert.Equal(0, CasAppSync.SetStatusDownloaded("TierDokumentationBase", md5));
            Assert.Equal(0, CasAppSync.QueryDataQueue("TierDokumentationBase", out err));
            Assert.Equal(1, CasAppSync.QueryDataQueue("*", out err));
        }

        [Fact]
        public void ErrorPaths()
        {
            string err, data;
            // With the pairing closed, each call fails with its own code: -1 plus an error text
            // prefixed with the method name, -1 plus an empty string from GetAuth2, and -10 for a
            // missing file or an absent async upload.
            CasAppSync.ClosePairing();
            Assert.Equal(-1, CasAppSync.GetPairingStatus2(out err));
            Assert.StartsWith("GetPairingStatus2: ", err);
            Assert.Equal(-1, CasAppSync.GetAuth2(out data));
            Assert.Equal("", data);
            Assert.Equal(-1, CasAppSync.GetDeviceId(2, out data));
            Assert.Equal(-10, CasAppSync.UploadFile("Auftrag", "/no/such/file", out err));
            Assert.Equal(-10, CasAppSync.GetAsyncUploadStatus(true, out err));

            PairDesktop();
            CasAppSync.PasswordDesktop = "wrong";
            Assert.Equal(-1, CasAppSync.QueryDataQueue("*", out err));
            Assert.Contains("401", err);
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "x");
            Assert.Equal(-1, CasAppSync.UploadFile("Auftrag", file, out err));
            Assert.StartsWith("UploadFile: ", err);
            // A failed async upload reports its error once done, not 0 (still running).
            Assert.Equal(0, CasAppSync.UploadFileAsync("Auftrag", file, out err));
            int status;
            // The loop waits at most 200 polls of 50 ms, about 10 seconds.
            for (int i = 0; (status = CasAppSync.GetAsyncUploadStatus(false, out err)) == 0 && i < 200; i++) Thread.Sleep(50);
            Assert.Equal(-1, status);
            Assert.StartsWith("UploadFileAsync*: ", err);
            // Taking the result with true returns the same -1 once more.
            Assert.Equal(-1, CasAppSync.GetAsyncUploadStatus(true, out err));
        }
    }
}
