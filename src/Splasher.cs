using System.Threading;
using System.Windows.Forms;

namespace SLIMProgrammer
{
    /// <summary>
    /// Shows the splash form on its own thread while the main form loads, the way Waiter shows
    /// the wait form.
    /// </summary>
    public class Splasher
    {
        private static SplashForm Splash;
        private static Thread SplashThread;
        private static readonly ManualResetEvent SplashShown = new ManualResetEvent(false);

        private static void ShowThread()
        {
            Splash = new SplashForm();
            Splash.Shown += delegate { SplashShown.Set(); };
            // Its own message loop keeps the splash painted while the main form loads.
            Application.Run(Splash);
        }

        public static void Show()
        {
            // Make sure it is only launched once.
            if (SplashThread != null)
                return;
            SplashShown.Reset();
            SplashThread = new Thread(ShowThread);
            // Background, so the splash never keeps the process alive.
            SplashThread.IsBackground = true;
            SplashThread.SetApartmentState(ApartmentState.STA);
            SplashThread.Start();
            // The main form loads once the splash is up: under Mono the two threads must not set
            // up their forms' fonts at the same time, which can crash the font library.
            SplashShown.WaitOne();
        }

        public static void Close()
        {
            if (SplashThread == null)
                // Splash never started.
                return;
            // Close the form on its own thread.
            Splash.Invoke(new MethodInvoker(Splash.Close));
            SplashThread = null;
            Splash = null;
        }
    }
}
