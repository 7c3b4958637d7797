using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SLIMProgrammer.Properties;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SLIMProgrammer.Tests
{
    /// <summary>
    /// Points WMI_SERIALPORTS at a file of the tests' own, empty until a test plugs in the module
    /// stand-in.
    /// </summary>
    public abstract class ModuleTests : IDisposable
    {
        /// <summary>
        /// Left null by tests that run with no module; Dispose only disposes it when it is set.
        /// </summary>
        protected SLIMModule module;

        protected ModuleTests()
        {
            // The same path for every test; writing "" wipes any lines a previous test left
            // behind.
            string wmi = Path.Combine(Path.GetTempPath(), "slimprogrammer-tests-wmi");
            Environment.SetEnvironmentVariable("WMI_SERIALPORTS", wmi);
            File.WriteAllText(wmi, "");
        }

        public virtual void Dispose()
        {
            if (module != null) { module.Dispose(); }
        }
    }

    /// <summary>
    /// The jobs as the program does them, through the main form.
    /// </summary>
    public class MainFormTests : ModuleTests
    {
        MainForm form;

        public override void Dispose()
        {
            // The form is null in tests that never call Start, such as
            // WaitFormClosedAtOnceDoesNotStay.
            if (form != null) { form.Close(); }
            base.Dispose();
        }

        static void Pump(Func<bool> done)
        {
            // Runs the message loop in 20 ms steps until done is true or six seconds pass, and
            // then returns either way.
            for (DateTime end = DateTime.Now.AddSeconds(6); !done() && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        void Start()
        {
            form = new MainForm();
            form.Show();
            // Waits until the form has set a status of any kind, such as "No Module found" or the
            // connection message.
            Pump(() => Status != "");
        }

        T Find<T>(string name) where T : Control
        {
            // Searches child controls at every depth; Single throws if the name is missing or
            // appears more than once.
            return (T)form.Controls.Find(name, true).Single();
        }

        ToolStripItem Item(string strip, string name)
        {
            return Find<ToolStrip>(strip).Items[name];
        }

        string Status { get { return Item("statusStrip", "tsslStatus").Text; } }
        string Results { get { return Item("statusStrip", "tsslResults").Text; } }
        MyComboBox Radio { get { return Find<MyComboBox>("cbRadio"); } }
        MyComboBox Siren { get { return Find<MyComboBox>("cbSiren"); } }

        [Fact]
        public void StartShowsSplashThenMainFormWithNoModule()
        {
            Splasher.Show();
            // The splash form must already be listed as open when Show returns, before any main
            // form exists.
            Assert.Single(Application.OpenForms.OfType<SplashForm>());
            Start();
            Pump(() => !Application.OpenForms.OfType<SplashForm>().Any());

            Assert.Empty(Application.OpenForms.OfType<SplashForm>());
            Assert.Equal("No Module found", Status);
            Assert.False(Item("toolStrip", "tsbRead").Enabled);
        }

        [Fact]
        public void PicturesFollowTheChoices()
        {
            Start();
            PictureBox picture = Find<PictureBox>("pbRadio");
            System.Drawing.Image selectAbove = picture.Image;

            // 23 radio items and 28 siren items, each of which must also be the name of a resource
            // object.
            Assert.Equal(23, Radio.Items.Count);
            Assert.Equal(28, Siren.Items.Count);
            Assert.All(Radio.Items.Cast<string>().Concat(Siren.Items.Cast<string>()),
                name => Assert.NotNull(Resources.ResourceManager.GetObject(name)));
            // Choosing index 4 must show an image other than the one shown with nothing chosen,
            // and going back to -1 must replace it again.
            Radio.SelectedIndex = 4;
            System.Drawing.Image chosen = picture.Image;
            Assert.NotNull(chosen);
            Assert.NotSame(selectAbove, chosen);
            Radio.SelectedIndex = -1;
            Assert.NotSame(chosen, picture.Image);
        }

        [Fact]
        public void ConnectsToModuleAtStart()
        {
            module = new SLIMModule();
            Start();

            Assert.Equal("Connected to Module on " + module.PortName, Status);
            Assert.True(Item("toolStrip", "tsbRead").Enabled);
        }

        [Fact]
        public void FollowsModulePluggedInAndOut()
        {
            Start();
            int statusThread = 0;
            // Records which thread changed the label, so the test can check the change happened on
            // the test's UI thread and not on a timer thread, such as the one the stub watcher
            // raises events on.
            Item("statusStrip", "tsslStatus").TextChanged += delegate { statusThread = Thread.CurrentThread.ManagedThreadId; };
            module = new SLIMModule();
            Pump(() => Status.StartsWith("Connected"));
            Assert.Equal("Connected to Module on " + module.PortName, Status);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, statusThread);

            module.Dispose();
            Pump(() => Status.StartsWith("Disconnected"));
            Assert.Equal("Disconnected from Module...", Status);
            Assert.False(Item("toolStrip", "tsbRead").Enabled);
        }

        [Fact]
        public void ReadShowsModuleConfiguration()
        {
            module = new SLIMModule();
            // Byte 0 is the radio index and byte 1 the siren index; 22 and 27 are the last items
            // of the 23-item and 28-item boxes.
            module.Configuration = new byte[] { 22, 27 };
            Start();
            bool waitFormUp = false;
            // Checked when the results text changes, so it records whether a WaitForm was open at
            // that moment.
            Item("statusStrip", "tsslResults").TextChanged += delegate { waitFormUp = Application.OpenForms.OfType<WaitForm>().Any(); };
            // No Pump follows, so the read must have finished and set Results by the time
            // PerformClick returns.
            Item("toolStrip", "tsbRead").PerformClick();

            Assert.Equal("Read Successful", Results);
            Assert.True(waitFormUp);
            Assert.Equal(22, Radio.SelectedIndex);
            Assert.Equal(27, Siren.SelectedIndex);
            Assert.True(Item("toolStrip", "tsbRead").Enabled);
        }

        [Fact]
        public void WaitFormClosedAtOnceDoesNotStay()
        {
            // As when a transfer fails before the wait form's thread has made its window.
            Waiter.Show();
            Waiter.Close();
            // Gives the wait form's own thread a second, so a window it made late would show up as
            // open in the assert.
            Thread.Sleep(1000);

            Assert.Empty(Application.OpenForms.OfType<WaitForm>());
        }

        [Fact]
        public void WriteStoresChoicesInModule()
        {
            module = new SLIMModule();
            Start();
            // 0x0D and 0x11 would be changed or eaten by a serial line that is not raw.
            Radio.SelectedIndex = 13;
            Siren.SelectedIndex = 17;
            Item("toolStrip", "tsbWrite").PerformClick();

            Assert.Equal("Write Successful", Results);
            // The write fills 256 bytes: the two chosen indexes followed by 254 bytes of 0xFF.
            Assert.Equal(new byte[] { 13, 17 }.Concat(Enumerable.Repeat((byte)0xFF, 254)), module.Configuration);
        }

        [Fact]
        public void ConfigurationFileKeepsChoicesAndNewClearsThem()
        {
            string file = Path.GetTempFileName();
            Start();
            Radio.SelectedIndex = 6;
            Siren.SelectedIndex = 2;
            form.SaveConfiguration(file);
            Item("toolStrip", "tsbNew").PerformClick();
            Assert.Equal(-1, Radio.SelectedIndex);
            Assert.Equal(-1, Siren.SelectedIndex);

            form.OpenConfiguration(file);
            // A saved configuration is 256 bytes, the same size that a write stores in the module.
            Assert.Equal(256, new FileInfo(file).Length);
            Assert.Equal(6, Radio.SelectedIndex);
            Assert.Equal(2, Siren.SelectedIndex);

            // A byte past a box's items chooses nothing, as 0xFF does.
            File.WriteAllBytes(file, new byte[] { 23, 0xFF }.Concat(new byte[254]).ToArray());
            // 23 is one past the radio box's last index, 22.
            form.OpenConfiguration(file);
            Assert.Equal(-1, Radio.SelectedIndex);
            Assert.Equal(-1, Siren.SelectedIndex);
        }
    }
}
