/*
 * Finds a USB serial module through WMI, opens it at 115200 baud, and exchanges command packets
 * with it, reporting every outcome only through four events. Open connects to the first matching
 * port and then starts a WMI watcher, so PnPEvent can reopen the port when the module is plugged
 * in and drop it when it is unplugged; Close undoes both. WriteData pads the payload, sends a
 * 13-byte command header built from CBWParams, reads the reply and passes it to
 * HandleDataReceived. CBWParams is shared state: the sequence and destination set by the last
 * WriteData decide how the reply is checked and which event receives its payload.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Management;

namespace SLIMProgrammer
{
    public class SLIMSerialPort
    {
        SafeSerialPort spSLIM;
        public delegate void StatusChangeEventHandler(string newStatus);
        /// <summary>
        /// Raised with a readable connection status; PnPEvent can raise it from the WMI watcher's
        /// thread, not the caller's.
        /// </summary>
        private event StatusChangeEventHandler statusChanged = null;
        public event StatusChangeEventHandler StatusChanged
        {
            add { statusChanged += value; }
            remove { statusChanged -= value; }
        }

        public delegate void ConfigurationEventHandler(byte[] ConfigMemory);
        private event ConfigurationEventHandler configurationRead = null;
        public event ConfigurationEventHandler ConfigurationRead
        {
            add { configurationRead += value; }
            remove { configurationRead -= value; }
        }

        /// <summary>
        /// enableButtons is false only after a successful read; every other outcome passes true.
        /// </summary>
        public delegate void ResultsChangeEventHandler(string newResults, bool enableButtons);
        private event ResultsChangeEventHandler resultsChanged = null;
        public event ResultsChangeEventHandler ResultsChanged
        {
            add { resultsChanged += value; }
            remove { resultsChanged -= value; }
        }

        public delegate void FirmwareReadEventHandler(byte[] FirmwareMemory);
        private event FirmwareReadEventHandler firmwareRead = null;
        public event FirmwareReadEventHandler FirmwareRead
        {
            add { firmwareRead += value; }
            remove { firmwareRead -= value; }
        }

        /// <summary>
        /// Header words: a fixed signature, a sequence number bumped by each WriteData, the padded
        /// payload length and the destination. Only 13 bytes are sent, so only the low byte of the
        /// destination goes out.
        /// </summary>
        uint[] CBWParams = { 0x54535254, 0, 0, 0 };

        public SLIMSerialPort()
        {
            // Wraps the private HandleDataReceived so code holding this field can invoke it.
            hdrDelegate = new HandleDataReceivedDelegate(HandleDataReceived);
        }

        public void Open()
        {
            string newStatus;

            // FindSLIMPort only creates spSLIM. SafeSerialPort.Open swallows its own exceptions,
            // so the IsOpen check, not the catch, normally detects a failed open.
            if (FindSLIMPort())
            {
                try
                {
                    spSLIM.Open();
                    if (spSLIM.IsOpen)
                    {
                        newStatus = "Connected to Module on " + spSLIM.PortName;
                        // Bounds each Read in WriteData's retry loop to 100 ms.
                        spSLIM.ReadTimeout = 100;
                        if (statusChanged != null)
                        {
                            statusChanged(newStatus);
                        }
                    }
                    else
                    {
                        newStatus = "Error Connecting to Module";
                        if (statusChanged != null)
                        {
                            statusChanged(newStatus);
                        }
                    }
                }
                catch (Exception)
                {
                    newStatus = "Error Connecting to Module";
                    if (statusChanged != null)
                    {
                        statusChanged(newStatus);
                    }
                }
            }
            else
            {
                newStatus = "No Module found";
                if (statusChanged != null)
                {
                    statusChanged(newStatus);
                }
            }

            // The watcher starts whether or not a module was found, so one plugged in later is
            // still connected. WITHIN 2 makes WMI poll for changes every 2 seconds; if setup
            // fails, PnPWatcher stays null, which Close allows for.
            ManagementScope scope = new ManagementScope(@"root\CIMV2");
            scope.Options.EnablePrivileges = true;

            try
            {
                WqlEventQuery query = new WqlEventQuery("SELECT * FROM __InstanceOperationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_SerialPort' AND TargetInstance.PNPDeviceID = 'USB\\\\VID_1FC9&PID_1301\\\\SN_100_'");
                PnPWatcher = new ManagementEventWatcher(scope, query);
                PnPWatcher.EventArrived += new EventArrivedEventHandler(this.PnPEvent);
                PnPWatcher.Start();
            }
            catch (Exception)
            {
            }
        }

        public void Close()
        {
            if (spSLIM != null && spSLIM.IsOpen)
            {
                spSLIM.Close();
            }

            // Stopping the watcher keeps PnPEvent from reopening the port after Close.
            if (PnPWatcher != null) { PnPWatcher.Stop(); }
        }

        /// <summary>
        /// False when no port was found or after an unplug event set spSLIM to null.
        /// </summary>
        public Boolean Connected
        {
            get
            {
                if (spSLIM == null) { return false; }
                return spSLIM.IsOpen;
            }
        }

        public void WriteData(byte[] data, uint dest)
        {
            // Pads the payload with 0xFF up to a multiple of 256: 300 bytes gives 300 % 256 = 44,
            // so 212 pad bytes and 512 in all. A length of 512 or 0 gets no padding.
            int packetRem = data.Length % 256;
            if (packetRem > 0) { packetRem = 256 - packetRem; }

            Byte[] writeData = new Byte[data.Length + packetRem];
            Buffer.BlockCopy(data, 0, writeData, 0, data.Length);

            for (int i = data.Length; i < writeData.Length; i++)
            {
                writeData[i] = 0xFF;
            }

            Byte[] bytes = new Byte[13];
            // The sequence goes up before sending, and HandleDataReceived compares the reply with
            // this new value.
            CBWParams[1]++;
            CBWParams[2] = (uint)writeData.Length;
            CBWParams[3] = dest;
            // Copies the first 13 bytes of the uint array in the machine's byte order: signature,
            // sequence, length and one byte of destination.
            Buffer.BlockCopy(CBWParams, 0, bytes, 0, bytes.Length);

            Byte[] buff = new Byte[1088];
            int bytesRead, received = 0;
            try
            {
                // Drops stale input so that bytes left from an earlier exchange are not parsed as
                // this reply.
                spSLIM.DiscardInBuffer();
                spSLIM.Write(bytes, 0, bytes.Length);
                int readSize = buff.Length;

                // Destinations 1 and 2 are writes: the payload follows the header and only a
                // 13-byte status reply is expected. Other destinations send just the header and
                // read up to 1088 bytes.
                if (dest > 0 && dest < 3)
                {
                    spSLIM.Write(writeData, 0, writeData.Length);
                    readSize = 13;
                }

                // The sleep gives the module time to answer. Up to 10 reads, each limited by the
                // 100 ms timeout, build up the reply until readSize is met or a read returns
                // nothing.
                Thread.Sleep(250);
                for (int itrys = 0; itrys < 10; itrys++)
                {
                    if (readSize <= 0) { break; }
                    bytesRead = spSLIM.Read(buff, received, readSize);
                    if (bytesRead <= 0) { break; }
                    received += bytesRead;
                    readSize -= bytesRead;
                }

                HandleDataReceived(buff, received);
            }
            catch (TimeoutException) 
            {
                // A timeout after partial data still processes what arrived, as if the reply were
                // complete.
                if (received > 0)
                {
                    HandleDataReceived(buff, received);
                }
                else
                {
                    String newResults = "Error: Timeout";
                    if (resultsChanged != null)
                    {
                        resultsChanged(newResults, true);
                    }
                }
            }
            catch (Exception)
            {
                // Also catches a call made while no port exists, since spSLIM is then null.
                String newResults = "Error: Write Fail";
                if (resultsChanged != null)
                {
                    resultsChanged(newResults, true);
                }
            }
        }

        /// <summary>
        /// Takes the first WMI match and builds, but does not open, a port on it. Returns false
        /// when nothing matches or WMI throws.
        /// </summary>
        private Boolean FindSLIMPort() 
        {
            try 
            {
                ManagementObjectSearcher set = new ManagementObjectSearcher(@"root\CIMV2",
                    "SELECT * FROM Win32_SerialPort WHERE PNPDeviceID = 'USB\\\\VID_1FC9&PID_1301\\\\SN_100_'");
                // Find the first device
                foreach (ManagementObject item in set.Get())
                {
                    spSLIM = new SafeSerialPort((string)item["DeviceID"], 115200,
                                    Parity.None, 8, StopBits.One);
                    return true;
                }
                return false;

            } 
            catch (ManagementException) 
            {
                return false;
            }
        }

        public void PnPEvent(object sender, EventArrivedEventArgs e)
        {
            try
            {
                // NewEvent's class name tells a plug-in (creation) from an unplug (deletion);
                // TargetInstance is the serial port it concerns.
                ManagementBaseObject evt = e.NewEvent;
                ManagementBaseObject mbo =
                (ManagementBaseObject)e.NewEvent["TargetInstance"];

                if (evt.ClassPath.ClassName.Equals("__InstanceCreationEvent"))
                {
                    // Opens a port only if none is open and WMI reports the device status as "OK".
                    if ((spSLIM == null || !spSLIM.IsOpen) && mbo["Status"].Equals("OK"))
                    {
                        spSLIM = new SafeSerialPort(mbo["DeviceID"].ToString(), 115200, Parity.None, 8, StopBits.One);
                        spSLIM.Open();
                        if (spSLIM.IsOpen)
                        {
                            spSLIM.ReadTimeout = 100;
                            String newStatus = "Connected to Module on " + spSLIM.PortName;
                            if (statusChanged != null) { statusChanged(newStatus); }
                        }
                        else
                        {
                            String newStatus = "Error Connecting to Module";
                            if (statusChanged != null) { statusChanged(newStatus); }
                        }
                    }
                } else if (evt.ClassPath.ClassName.Equals("__InstanceDeletionEvent"))
                {
                    // If spSLIM is already null this throws, the outer catch swallows it and no
                    // status is raised.
                    spSLIM.Dispose();
                    spSLIM = null;
                    String newStatus = "Disconnected from Module...";
                    if (statusChanged != null) { statusChanged(newStatus); }
                }
            }
            catch (Exception) { }
        }

        public delegate void HandleDataReceivedDelegate(byte[] c, int length);
        public HandleDataReceivedDelegate hdrDelegate;
        private ManagementEventWatcher PnPWatcher;

        /// <summary>
        /// Looks for a reply header in the buffer and checks it against the last command, then
        /// passes the remaining bytes to the configuration or firmware event, chosen by the last
        /// destination.
        /// </summary>
        private void HandleDataReceived(byte[] data, int length)
        {
            int headerLength = 0;
            byte[] header = { 0x54, 0x53, 0x52, 0x54 };
            int i, j;
            // Scans start positions 0 to length-5. On a match, break leaves i at the header, so
            // the copy below can tell whether the header came first.
            for (i = 0; i < length - 4; i++)
            {
                Boolean match = true;
                for (j = 0; j < 4; j++)
                {
                    if (data[i + j] != header[j]) { match = false; break; }
                }
                
                // headerLength becomes 13 only when a full header is found. Otherwise every
                // received byte is treated as payload.
                if (match && length - i >= 13)
                {
                    headerLength = 13;
                    uint dSequence = BitConverter.ToUInt32(data, i + 4);
                    uint dResidue = BitConverter.ToUInt32(data, i + 8);

                    // The reply counts as success only if its sequence equals the one just sent
                    // and both its residue word and its status byte at offset 12 are zero.
                    if (dSequence == CBWParams[1] && dResidue == 0 && data[i + 12] == 0)
                    {
                        if (CBWParams[3] == 0 || CBWParams[3] == 3)  // Read from
                        {
                            if (resultsChanged != null) { resultsChanged("Read Successful", false); }
                        }
                        else // Write to
                        {
                            if (resultsChanged != null) { resultsChanged("Write Successful", true); }
                        }
                    }
                    else
                    {
                        if (CBWParams[3] == 0 || CBWParams[3] == 3)  // Read from
                        {
                            if (resultsChanged != null) { resultsChanged("Read Error, Retry", true); }
                        }
                        else // Write to
                        {
                            if (resultsChanged != null) { resultsChanged("Write Error, Retry", true); }
                        }
                    }
                    break;
                }
            }
            
            // Payload length is length minus 13 when a header was found: a full 1088-byte read
            // with the header at 0 yields 1075 bytes copied from offset 13. When i is not 0, the
            // copy starts at offset 0. Writes (destinations 1 and 2) raise no payload event.
            if (length - headerLength > 0)
            {
                if (CBWParams[3] == 0)  // Read from
                {
                    Byte[] newData = new Byte[length - headerLength];
                    if (i == 0) { Buffer.BlockCopy(data, 13, newData, 0, newData.Length); }
                    else { Buffer.BlockCopy(data, 0, newData, 0, newData.Length); }
                    if (configurationRead != null) { configurationRead(newData); }
                }
                else if (CBWParams[3] == 3) // Firmware Read from
                {
                    Byte[] newData = new Byte[length - headerLength];
                    if (i == 0) { Buffer.BlockCopy(data, 13, newData, 0, newData.Length); }
                    else { Buffer.BlockCopy(data, 0, newData, 0, newData.Length); }
                    if (firmwareRead != null) { firmwareRead(newData); }
                }
            }
        }
    }
}
