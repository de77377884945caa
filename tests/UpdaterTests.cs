/*
 * Exercises the static Updater API: the synchronous check, the single asynchronous check with its
 * status, abort and result calls, and the timeout setters. Because this state is static, each test
 * leaves the updater idle or restores the values it changed.
 */
using System.Threading;
using Xunit;

namespace Tests
{
    // The updater server is a licence server that can't be had: every real check must end refused.
    public class UpdaterTests
    {
        [Fact]
        public void EmptyCustomerNumberGivesMinus10AndText()
        {
            string nr, name, err; int ok;
            // An empty customer number returns -10, leaves ok at 0 and puts the reason in err.
            Assert.Equal(-10, Updater.Updater.CheckKundeNProdukt("", 1, "de-DE", out nr, out name, out ok, out err));
            Assert.Equal("Argument kundenNummer may not be null or empty.", err);
            Assert.Equal(0, ok);
        }

        [Fact]
        public void CheckEndsRefused()
        {
            string nr, name, err; int ok;
            int rc = Updater.Updater.CheckKundeNProdukt("12345", 7, "de-DE", out nr, out name, out ok, out err);
            Assert.True(rc < 0);
            Assert.Equal(0, ok);
            Assert.NotEqual("", err);
        }

        [Fact]
        public void AsyncCheckRunsToDoneWithTheSynchronousResult()
        {
            string nr, name, err; int ok;
            // Status -10 means idle. The first start returns 0, and a second start while one is
            // pending is refused with -10.
            Assert.Equal(-10, Updater.Updater.GetAsyncStatus());
            Assert.Equal(0, Updater.Updater.CheckKundeNProduktAsync("4711", 3, null, out err));
            Assert.Equal(-10, Updater.Updater.CheckKundeNProduktAsync("4711", 3, null, out err));
            // Status 0 means running, so this polls every 100 ms for up to 60 s until the status
            // reports 10, done.
            for (int i = 0; i < 600 && Updater.Updater.GetAsyncStatus() == 0; i++) Thread.Sleep(100);
            Assert.Equal(10, Updater.Updater.GetAsyncStatus());
            int rc = Updater.Updater.GetAsyncResults(out nr, out name, out ok, out err);
            string nr2, name2, err2; int ok2;
            Assert.Equal(Updater.Updater.CheckKundeNProdukt("4711", 3, null, out nr2, out name2, out ok2, out err2), rc);
            Assert.True(rc < 0);
            Assert.Equal(ok2, ok);
            // Fetching the results returns the status to idle.
            Assert.Equal(-10, Updater.Updater.GetAsyncStatus());
        }

        [Fact]
        public void AbortAsyncGives1WhileRunningAnd0Idle()
        {
            string err;
            Assert.Equal(0, Updater.Updater.AbortAsync(out err));
            Updater.Updater.CheckKundeNProduktAsync("4711", 3, "en-EN", out err);
            // AbortAsync returns 1 when it stops a running check and 0 when nothing is running.
            Assert.Equal(1, Updater.Updater.AbortAsync(out err));
            Assert.Equal(0, Updater.Updater.AbortAsync(out err));
        }

        [Fact]
        public void TimeoutsReturnPreviousAndIgnoreNonPositive()
        {
            // Each setter returns the previous value and ignores zero or negative input, and the
            // original values are restored at the end.
            int open = Updater.Updater.SetOpenTimeout(20);
            Assert.Equal(20, Updater.Updater.SetOpenTimeout(0));
            Assert.Equal(20, Updater.Updater.SetOpenTimeout(open));
            int send = Updater.Updater.SetSendTimeout(30);
            Assert.Equal(30, Updater.Updater.SetSendTimeout(-1));
            Assert.Equal(30, Updater.Updater.SetSendTimeout(send));
        }
    }
}
