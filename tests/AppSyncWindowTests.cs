/*
 * Captures what CasAppSync sends to the program's window. WindowReceives points
 * WIN32_STUB_MESSAGES at a temporary file, runs the calls and returns the logged lines. Each line
 * holds a message code and two arguments, written either as quoted strings or as null. The tests
 * check which call sends which code, the error messages sent when pairing calls fail, the .dat and
 * .qei files written by DownloadFiles, and how a downloaded documentation is broken into key and
 * value messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cas.AppSync;
using CASLib.Network;
using ManagementBase.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The content id "Behandlung" is mapped to this type; its Betriebe list is sent as an array of
    /// key and value messages.
    /// </summary>
    public class Behandlung : TierDokumentationBase
    {
        public List<Betrieb> Betriebe { get; set; }
    }

    // Jobs that reach Windows through the stand-ins in stubs/win32: the program's window and INI writing.
    public partial class AppSyncTests
    {
        static readonly IntPtr Window = new IntPtr(0x1234);

        // Runs the calls with the window stand-in writing to a fresh log, and returns the lines it received.
        static string[] WindowReceives(Action calls)
        {
            string log = Path.GetTempFileName();
            // The variable is cleared in finally, so a call that throws does not leave later tests
            // logging to this file.
            Environment.SetEnvironmentVariable("WIN32_STUB_MESSAGES", log);
            try { calls(); }
            finally { Environment.SetEnvironmentVariable("WIN32_STUB_MESSAGES", null); }
            return File.ReadAllLines(log);
        }

        [Fact]
        public void MessagesReachTheWindow()
        {
            var lines = WindowReceives(() =>
            {
                CasAppSync.Message(Window, "Kopplung läuft");
                CasAppSync.SendeNeueDokumentation(Window, "Behandlung", "abc");
                CasAppSync.SendeArrayElement(Window, "Betriebe");
                CasAppSync.SendeArrayElement(Window, null);
                CasAppSync.SendKeyValue(Window, "TierId", "7");
            });
            // The codes are 1070 for Message, 1071 for SendeNeueDokumentation, 1072 for
            // SendKeyValue and 1073 for SendeArrayElement. SendeNeueDokumentation's arguments
            // arrive swapped: "abc" comes before "Behandlung".
            Assert.Equal(new[] { "1070 null \"Kopplung läuft\"", "1071 \"abc\" \"Behandlung\"", "1073 null \"Betriebe\"", "1073 null null", "1072 \"TierId\" \"7\"" }, lines);
        }

        [Fact]
        public void FailedPairingCallsTellTheWindow()
        {
            // Nothing is expected to listen on loopback port 1, so both calls fail; the
            // constructor restores the real URL for the next test.
            CasAppSync.setUrl("http://127.0.0.1:1/none");
            int tan = -1, status = 0;
            var lines = WindowReceives(() => { tan = CasAppSync.RequestTAN(Window, "4711", Channel); status = CasAppSync.GetPairingStatus(); });
            // On failure, RequestTAN returns 0 and GetPairingStatus returns -1, and each of them
            // sends exactly one 1070 message beginning with "Fehler: ".
            Assert.Equal(0, tan);
            Assert.Equal(-1, status);
            Assert.Equal(2, lines.Length);
            Assert.All(lines, line => Assert.StartsWith("1070 null \"Fehler: ", line));
        }

        [Fact]
        public void DownloadFilesWritesDatAndQei()
        {
            Pairing phone = PairDesktop();
            PhoneContent(phone, phone.InitiatorId).UploadString("TierDokumentationBase", "{\"TierId\":7}");
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), err;
            Directory.CreateDirectory(dir);

            // The call returns the number of files written; the 5 reappears as TagI4=5 in the .qei
            // file.
            Assert.Equal(1, CasAppSync.DownloadFiles(dir, 5, out err));
            // The element is still listed after the download, which is how the test learns its
            // checksum and identifier.
            var element = PhoneContent(phone, phone.InitiatorId).ReceiveDataQueue()[0];
            string dat = Path.Combine(dir, element.ChecksumMD5 + ".dat");
            Assert.Equal("{\"TierId\":7}", File.ReadAllText(dat));
            var qei = File.ReadAllLines(Path.ChangeExtension(dat, "qei"));
            Assert.Equal("[DataQueueElement]", qei[0]);
            Assert.Equal(new[] { "Version=1.00", "SenderId=" + phone.InitiandId, "ReceiverId=" + phone.InitiatorId, "ChecksumMD5=" + element.ChecksumMD5,
                "ContentId=TierDokumentationBase", "Identifier=" + element.Identifier, "Created=" + element.Created }, qei.Skip(1).Take(7));
            // Created2 and Downloaded depend on the clock, so only their format is checked: to the
            // second, with no time zone.
            Assert.Matches(@"^Created2=\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d$", qei[8]);
            Assert.Equal(new[] { "Priority=0", "TagI4=5" }, qei.Skip(9).Take(2));
            Assert.Matches(@"^Downloaded=\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d$", qei[11]);

            // A second run writes nothing, although the element is still queued. A missing
            // directory gives -1 with an error text prefixed "DownloadFiles: ".
            Assert.Equal(0, CasAppSync.DownloadFiles(dir, 5, out err));
            Assert.Equal(-1, CasAppSync.DownloadFiles(Path.Combine(dir, "missing"), 5, out err));
            Assert.StartsWith("DownloadFiles: ", err);
        }

        [Fact]
        public void DokumentationReachesTheWindowAsKeyValues()
        {
            Pairing phone = PairDesktop();
            var toDesktop = PhoneContent(phone, phone.InitiatorId);
            toDesktop.UploadString("Behandlung", "{\"TierId\":7,\"Zeitpunkt\":\"2024-03-05T10:00:00\",\"Betriebe\":[{\"Id\":1,\"Name\":\"Hof\"}]}");
            // This second upload is not valid JSON. Only the first document reaches the window,
            // and one Behandlung element is expected to remain queued.
            toDesktop.UploadString("Behandlung", "kein json");
            string md5 = toDesktop.ReceiveDataQueue()[0].ChecksumMD5;

            var lines = WindowReceives(() => Program.DokumentationToWindow(Window));
            // The array is opened by 1073 "Betriebe" and closed by 1073 null, with each item's
            // fields in between, followed by a 1072 "Betriebe" null. The remaining properties
            // follow in name order, and Zeitpunkt is reduced to the date, written without leading
            // zeros: "2024-3-5".
            Assert.Equal(new[] { "1071 \"" + md5 + "\" \"Behandlung\"", "1073 null \"Betriebe\"", "1072 \"Id\" \"1\"", "1072 \"Name\" \"Hof\"", "1073 null null",
                "1072 \"Betriebe\" null", "1072 \"TierId\" \"7\"", "1072 \"Zeitpunkt\" \"2024-3-5\"" }, lines);
            string err;
            Assert.Equal(1, CasAppSync.QueryDataQueue("Behandlung", out err));
        }
    }
}
