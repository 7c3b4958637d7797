using System.Drawing;
using System.Windows.Forms;

namespace SLIMProgrammer
{
    /// <summary>
    /// A small window that tells the user the program is busy with the module.
    /// </summary>
    public class WaitForm : Form
    {
        public WaitForm()
        {
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(240, 60);
            Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
