/*
 * Extends BackgroundWorker with a pause flag that the work loop polls and with a cancel call that
 * records a reason.
 */
using System.Threading;
using System.ComponentModel;

namespace MiriVio
{
    public class XBackgroundWorkerEX : BackgroundWorker
    {
        bool m_bPause;
        public object CancelCase{get;set;}
        public bool IsRealCancel{get;set;}

        public void Pause(bool bPause)
        {
            m_bPause = bPause;
        }
        public bool IsPause()
        {
            return m_bPause;
        }
        public void CheckPause()
        {
            // Blocks the calling thread, polling every 55 ms, until Pause(false) clears the flag.
            while (IsPause())
                Thread.Sleep(55);
        }
        public void CancelAsync(object objCancelcase)
        {
            // Set before the base request, so the work loop can read the reason once it sees
            // cancellation pending.
            CancelCase = objCancelcase;
            base.CancelAsync();
        }

    }
}
