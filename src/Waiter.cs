using System.Threading;
using System.Windows.Forms;

namespace SLIMProgrammer
{
	public class Waiter
	{
            private static WaitForm Wait;
            private static Thread WaitThread;
            private static readonly ManualResetEvent WaitShown = new ManualResetEvent(false);

            private static void ShowThread()
            {
                Wait = new WaitForm();
                Wait.Shown += delegate { WaitShown.Set(); };
                // Its own message loop keeps the form responsive while the caller is busy.
                Application.Run(Wait);
            }

            public static void Show()
            {
                // Make sure it is only launched once.
                if (WaitThread != null)
                    return;
                WaitShown.Reset();
                WaitThread = new Thread(ShowThread);
                // Background, so an open wait form never keeps the process alive.
                WaitThread.IsBackground = true;
                WaitThread.SetApartmentState(ApartmentState.STA);
                WaitThread.Start();
                // Returns once the form's window is up, so a Close right after always finds it.
                WaitShown.WaitOne();
            }

            public static void Close()
            {
                if (WaitThread == null)
                    // Wait form never started.
                    return;
                if (Wait == null)
                    // Didn't launch yet...
                    return;
                if (Wait != null)
                {
                    // Invoke throws if the form's handle is gone.
                    try
                    {
                        // Close the form on its own thread.
                        Wait.Invoke(new MethodInvoker(Wait.Close));
                    }
                    catch { }
                }
                // Lets a later Show start a fresh thread.
                WaitThread = null;
                Wait = null;
            }
    }
}
