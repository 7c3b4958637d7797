// Stand-in for the USB serial module itself, which this machine does not have. It opens a
// pseudo-terminal, plugs itself in by adding "<pty path>\tUSB\VID_1FC9&PID_1301\SN_100_" to the
// WMI_SERIALPORTS file that the System.Management stand-in reads, and answers the module's
// protocol from its own configuration and firmware memories. Disposing it unplugs it. Run as a
// program, it prints its port and runs until Enter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Stubs
{
    public class SLIMModule : IDisposable
    {
        const string PnPDeviceID = @"USB\VID_1FC9&PID_1301\SN_100_";

        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);

        readonly FileStream master;
        readonly string wmiLine;
        volatile bool disposed;

        /// <summary>
        /// Configuration memory, from offset 0; what lies past its end reads as erased (0xFF).
        /// </summary>
        public byte[] Configuration = new byte[0];

        /// <summary>
        /// Firmware memory, from offset 0; what lies past its end reads as erased (0xFF).
        /// </summary>
        public byte[] Firmware = new byte[0];

        /// <summary>
        /// While true, commands are taken but never answered, like a port with nothing behind it.
        /// </summary>
        public bool Silent;

        public SLIMModule()
        {
            master = new FileStream("/dev/ptmx", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            int fd = (int)master.SafeFileHandle.DangerousGetHandle();
            if (grantpt(fd) != 0 || unlockpt(fd) != 0) { throw new IOException("No pseudo-terminal"); }
            PortName = Marshal.PtrToStringAnsi(ptsname(fd));
            wmiLine = PortName + "\t" + PnPDeviceID;
            using (StreamWriter writer = new StreamWriter(new FileStream(WmiFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                writer.WriteLine(wmiLine);
            }
            Thread serving = new Thread(Serve);
            serving.IsBackground = true;
            serving.Start();
        }

        /// <summary>
        /// The serial port the module appears on.
        /// </summary>
        public string PortName { get; private set; }

        static string WmiFile
        {
            get
            {
                return Environment.GetEnvironmentVariable("WMI_SERIALPORTS")
                    ?? Path.Combine(Path.GetTempPath(), "wmi-serialports");
            }
        }

        /// <summary>
        /// Unplugs the module: its line leaves the WMI_SERIALPORTS file and the port goes.
        /// </summary>
        public void Dispose()
        {
            if (disposed) { return; }
            disposed = true;
            using (FileStream file = new FileStream(WmiFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                List<string> lines = new StreamReader(file).ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r'))
                    .Where(l => l.Length > 0 && l != wmiLine).ToList();
                file.SetLength(0);
                StreamWriter writer = new StreamWriter(file);
                lines.ForEach(writer.WriteLine);
                writer.Flush();
            }
            master.Dispose();
        }

        /// <summary>
        /// Answers each command: "TRST", sequence, length, destination. Destinations 1 and 2 bring
        /// length bytes for the configuration or the firmware; 0 and 3 read length bytes of them.
        /// The answer is "TSRT", the sequence, the residue and a status byte (0 good, 1 for an
        /// unknown destination), then the bytes read.
        /// </summary>
        void Serve()
        {
            while (!disposed)
            {
                try
                {
                    byte[] command = ReadCommand();
                    uint sequence = BitConverter.ToUInt32(command, 4);
                    int length = (int)BitConverter.ToUInt32(command, 8);
                    byte dest = command[12];
                    byte[] data = new byte[0];
                    bool known = dest <= 3;
                    if (dest == 1) { Configuration = Store(Configuration, ReadExactly(length)); }
                    if (dest == 2) { Firmware = Store(Firmware, ReadExactly(length)); }
                    if (dest == 0) { data = Load(Configuration, length); }
                    if (dest == 3) { data = Load(Firmware, length); }
                    if (Silent) { continue; }

                    byte[] reply = new byte[13 + data.Length];
                    new byte[] { 0x54, 0x53, 0x52, 0x54 }.CopyTo(reply, 0);
                    BitConverter.GetBytes(sequence).CopyTo(reply, 4);
                    BitConverter.GetBytes(known ? 0 : length).CopyTo(reply, 8);
                    reply[12] = (byte)(known ? 0 : 1);
                    data.CopyTo(reply, 13);
                    master.Write(reply, 0, reply.Length);
                    master.Flush();
                }
                catch (IOException)
                {
                    // Unplugged, or no program holds the port now: wait for the next one.
                    Thread.Sleep(100);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// Skips bytes up to the next "TRST", then takes the rest of the 13-byte command.
        /// </summary>
        byte[] ReadCommand()
        {
            byte[] signature = { 0x54, 0x52, 0x53, 0x54 };
            int matched = 0;
            while (matched < 4)
            {
                byte b = ReadExactly(1)[0];
                matched = b == signature[matched] ? matched + 1 : (b == signature[0] ? 1 : 0);
            }
            byte[] command = new byte[13];
            signature.CopyTo(command, 0);
            ReadExactly(9).CopyTo(command, 4);
            return command;
        }

        byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
            {
                int read = master.Read(buffer, done, count - done);
                if (read <= 0) { throw new EndOfStreamException(); }
                done += read;
            }
            return buffer;
        }

        static byte[] Store(byte[] memory, byte[] data)
        {
            byte[] stored = new byte[Math.Max(memory.Length, data.Length)];
            memory.CopyTo(stored, 0);
            data.CopyTo(stored, 0);
            return stored;
        }

        static byte[] Load(byte[] memory, int length)
        {
            byte[] loaded = Enumerable.Repeat((byte)0xFF, length).ToArray();
            Array.Copy(memory, loaded, Math.Min(memory.Length, length));
            return loaded;
        }

        static void Main()
        {
            using (SLIMModule module = new SLIMModule())
            {
                Console.WriteLine("Module plugged in on " + module.PortName + "; Enter unplugs it.");
                Console.ReadLine();
            }
        }
    }
}
