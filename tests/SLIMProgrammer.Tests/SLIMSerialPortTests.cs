using System.Linq;
using Stubs;
using Xunit;

namespace SLIMProgrammer.Tests
{
    /// <summary>
    /// SLIMSerialPort as MainForm joins it, for the firmware and for the results that the error
    /// paths report.
    /// </summary>
    public class SLIMSerialPortTests : ModuleTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh port; Dispose
        /// closes it.
        /// </summary>
        SLIMSerialPort port = new SLIMSerialPort();
        string results;
        byte[] firmware;

        public SLIMSerialPortTests()
        {
            port.ResultsChanged += delegate (string newResults, bool enableButtons) { results = newResults; };
            port.FirmwareRead += delegate (byte[] FirmwareMemory) { firmware = FirmwareMemory; };
        }

        public override void Dispose()
        {
            port.Close();
            base.Dispose();
        }

        void Plug()
        {
            // The module is created before Open, so its port is already listed when the port
            // opens.
            module = new SLIMModule();
            port.Open();
        }

        [Fact]
        public void FirmwareWrittenIsReadBack()
        {
            Plug();
            byte[] update = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
            port.WriteData(update, 2);
            Assert.Equal("Write Successful", results);

            port.WriteData(new byte[1024], 3);
            Assert.Equal("Read Successful", results);
            // Reading back gives the 1000 bytes written, padded with 0xFF to the 1024 bytes asked
            // for.
            Assert.Equal(update.Concat(Enumerable.Repeat((byte)0xFF, 24)), firmware);
        }

        [Fact]
        public void TransferWithNoModuleFails()
        {
            port.Open();
            port.WriteData(new byte[256], 0);
            Assert.Equal("Error: Write Fail", results);
        }

        [Fact]
        public void TransferTimesOutWhenModuleNeverAnswers()
        {
            Plug();
            module.Silent = true;
            port.WriteData(new byte[256], 0);
            Assert.Equal("Error: Timeout", results);
        }

        [Fact]
        public void StatusThatIsNotGoodAsksForRetry()
        {
            Plug();
            port.WriteData(new byte[256], 4);
            Assert.Equal("Write Error, Retry", results);
        }
    }
}
