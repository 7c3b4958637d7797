using System.Windows.Forms;
using SLIMProgrammer.Properties;

namespace SLIMProgrammer
{
    /// <summary>
    /// The splash screen: the logo alone on a borderless window in the middle of the screen. It
    /// draws no text, as the main form loads on another thread meanwhile, and under Mono text
    /// drawn on two threads at once can crash the font library.
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            AutoScaleMode = AutoScaleMode.None;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            BackgroundImage = Resources.Whelen_BLACK;
            ClientSize = BackgroundImage.Size;
        }
    }
}
