/*
 * A SerialPort that keeps the garbage collector's finalizer away from its open BaseStream: Open
 * keeps a reference to the stream and suppresses its finalization, and Dispose closes it and
 * re-registers it first. Both swallow errors.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace SLIMProgrammer
{
    public class SafeSerialPort : SerialPort
    {
        private Stream theBaseStream;

        public SafeSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base(portName, baudRate, parity, dataBits, stopBits) { }

        /// <summary>
        /// Hides rather than overrides the base method, so a call through a SerialPort reference
        /// runs the base Open.
        /// </summary>
        new public void Open()
        {
            try
            {
                base.Open();
                theBaseStream = BaseStream;
                GC.SuppressFinalize(BaseStream);
            }
            catch { }
        }

        new public void Dispose()
        {
            Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Container != null)
            {
                Container.Dispose();
            }
            try
            {
                if (theBaseStream.CanRead)
                {
                    theBaseStream.Close();
                    GC.ReRegisterForFinalize(theBaseStream);
                }
            }
            catch { }
            base.Dispose(disposing);
        }
    }
}
