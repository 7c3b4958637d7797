using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SLIMProgrammer.Properties;

namespace SLIMProgrammer
{
    /// <summary>
    /// The main window: the radio and siren choices that make up the module's configuration, the
    /// toolbar that moves them to and from the module and configuration files, and the module's
    /// status.
    /// </summary>
    public partial class MainForm : Form
    {
        SLIMSerialPort slimPort;
        MyComboBox[] comboBoxes;
        /// <summary>
        /// The file the configuration was last opened from or saved to; null until then.
        /// </summary>
        string configFile;

        public MainForm()
        {
            InitializeComponent();
            comboBoxes = new MyComboBox[] { cbRadio, cbSiren };
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            slimPort = new SLIMSerialPort();
            slimPort.StatusChanged += new SLIMSerialPort.StatusChangeEventHandler(slimPort_StatusChanged);
            slimPort.ResultsChanged += new SLIMSerialPort.ResultsChangeEventHandler(slimPort_ResultsChanged);
            slimPort.ConfigurationRead += new SLIMSerialPort.ConfigurationEventHandler(slimPort_ConfigurationRead);
            slimPort.FirmwareRead += new SLIMSerialPort.FirmwareReadEventHandler(slimPort_FirmwareRead);
            slimPort.Open();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            Splasher.Close();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            slimPort.Close();
        }

        /// <summary>
        /// Raised on the form's thread by Open, and on the watcher's thread when the module is
        /// plugged in or out: the status is always shown on the form's thread.
        /// </summary>
        private void slimPort_StatusChanged(string newStatus)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SLIMSerialPort.StatusChangeEventHandler(slimPort_StatusChanged), newStatus);
                return;
            }
            tsslStatus.Text = newStatus;
            EnableButtons(true);
        }

        private void slimPort_ResultsChanged(string newResults, bool enableButtons)
        {
            tsslResults.Text = newResults;
            EnableButtons(enableButtons);
        }

        private void slimPort_ConfigurationRead(byte[] ConfigMemory)
        {
            ShowConfiguration(ConfigMemory);
            EnableButtons(true);
        }

        private void slimPort_FirmwareRead(byte[] FirmwareMemory)
        {
            // The wait is over once the firmware is here; the save dialog must not sit under it.
            Waiter.Close();
            if (sfdFirmware.ShowDialog() == DialogResult.OK)
            {
                File.WriteAllBytes(sfdFirmware.FileName, FirmwareMemory);
            }
            EnableButtons(true);
        }

        /// <summary>
        /// Read, Write and the firmware buttons work only while the module is connected.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            bool enabled = enable && slimPort.Connected;
            tsbRead.Enabled = enabled;
            tsbWrite.Enabled = enabled;
            tsbUpdateFirmware.Enabled = enabled;
            tsbReadFirmware.Enabled = enabled;
        }

        /// <summary>
        /// Moves data to or from the module while the wait form is up.
        /// </summary>
        private void Transfer(byte[] data, uint dest)
        {
            Waiter.Show();
            slimPort.WriteData(data, dest);
            Waiter.Close();
        }

        private void tsbRead_Click(object sender, EventArgs e)
        {
            Transfer(new byte[256], 0);
        }

        private void tsbWrite_Click(object sender, EventArgs e)
        {
            Transfer(GetConfiguration(), 1);
        }

        private void tsbUpdateFirmware_Click(object sender, EventArgs e)
        {
            if (ofdFirmware.ShowDialog() == DialogResult.OK)
            {
                Transfer(File.ReadAllBytes(ofdFirmware.FileName), 2);
            }
        }

        private void tsbReadFirmware_Click(object sender, EventArgs e)
        {
            Transfer(new byte[1024], 3);
        }

        /// <summary>
        /// The 256 bytes of configuration memory: each MyComboBox's SelectedIndex at its Index,
        /// 0xFF where nothing is chosen.
        /// </summary>
        private byte[] GetConfiguration()
        {
            byte[] config = new byte[256];
            for (int i = 0; i < config.Length; i++)
            {
                config[i] = 0xFF;
            }
            foreach (MyComboBox comboBox in comboBoxes)
            {
                if (comboBox.SelectedIndex >= 0) { config[comboBox.Index] = (byte)comboBox.SelectedIndex; }
            }
            return config;
        }

        /// <summary>
        /// Chooses in each MyComboBox the item that the byte at its Index holds; 0xFF, or a value
        /// past the items, chooses none. Serves a read from the module and an opened file alike.
        /// </summary>
        private void ShowConfiguration(byte[] ConfigMemory)
        {
            foreach (MyComboBox comboBox in comboBoxes)
            {
                int choice = ConfigMemory[comboBox.Index];
                comboBox.SelectedIndex = choice < comboBox.Items.Count ? choice : -1;
            }
        }

        /// <summary>
        /// Each item's text is the name of its bitmap in the resources.
        /// </summary>
        private void cbRadio_SelectedIndexChanged(object sender, EventArgs e)
        {
            pbRadio.Image = cbRadio.SelectedIndex < 0 ? Resources.SelectAbove_Radio
                : (Image)Resources.ResourceManager.GetObject((string)cbRadio.SelectedItem);
        }

        private void cbSiren_SelectedIndexChanged(object sender, EventArgs e)
        {
            pbSiren.Image = cbSiren.SelectedIndex < 0 ? Resources.SelectAbove_Siren
                : (Image)Resources.ResourceManager.GetObject((string)cbSiren.SelectedItem);
        }

        private void tsbNew_Click(object sender, EventArgs e)
        {
            foreach (MyComboBox comboBox in comboBoxes)
            {
                comboBox.SelectedIndex = -1;
            }
            configFile = null;
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            if (ofdConfig.ShowDialog() == DialogResult.OK)
            {
                OpenConfiguration(ofdConfig.FileName);
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            if (configFile == null)
            {
                tsbSaveAs_Click(sender, e);
            }
            else
            {
                SaveConfiguration(configFile);
            }
        }

        private void tsbSaveAs_Click(object sender, EventArgs e)
        {
            if (sfdConfig.ShowDialog() == DialogResult.OK)
            {
                SaveConfiguration(sfdConfig.FileName);
            }
        }

        /// <summary>
        /// A configuration file holds the 256 bytes of configuration memory as they are.
        /// </summary>
        internal void OpenConfiguration(string fileName)
        {
            ShowConfiguration(File.ReadAllBytes(fileName));
            configFile = fileName;
        }

        internal void SaveConfiguration(string fileName)
        {
            File.WriteAllBytes(fileName, GetConfiguration());
            configFile = fileName;
        }

        private void tsbHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Application.ProductName + "\nVersion " + Application.ProductVersion, "Help",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
