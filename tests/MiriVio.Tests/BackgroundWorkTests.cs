/*
 * Runs one XBackgroundWorkerEX job that waits at CheckPause, signals through passed, then spins
 * until cancellation. Two events hand progress from the worker thread to the test thread.
 */
using System.Threading;
using Xunit;

namespace MiriVio.Tests
{
    public class BackgroundWorkTests
    {
        [Fact]
        public void PauseResumeAndCancelWithReason()
        {
            XBackgroundWorkerEX worker = new XBackgroundWorkerEX();
            worker.WorkerSupportsCancellation = true;
            ManualResetEvent passed = new ManualResetEvent(false);
            ManualResetEvent done = new ManualResetEvent(false);
            worker.DoWork += (s, e) =>
            {
                worker.CheckPause();
                passed.Set();
                while (!worker.CancellationPending)
                {
                    Thread.Sleep(10);
                }
                e.Cancel = true;
            };
            bool bCancelled = false;
            worker.RunWorkerCompleted += (s, e) =>
            {
                bCancelled = e.Cancelled;
                done.Set();
            };

            // Pausing before the start makes CheckPause block at once, and 300 ms without the
            // signal shows it is waiting.
            worker.Pause(true);
            Assert.True(worker.IsPause());
            worker.RunWorkerAsync();
            Assert.False(passed.WaitOne(300));
            worker.Pause(false);
            Assert.True(passed.WaitOne(5000));

            // CancelAsync with a reason sets CancellationPending, which ends the loop, and keeps
            // the text in CancelCase. e.Cancel makes the completed event report Cancelled.
            worker.CancelAsync("closed by the user");
            Assert.True(done.WaitOne(5000));
            Assert.Equal("closed by the user", worker.CancelCase);
            Assert.True(bCancelled);
        }
    }
}
