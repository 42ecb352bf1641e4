// Stand-in for the device's serial-over-LAN link. The console end is a TCP connection to the device's redirection
// port (its port + 2) on its address, opened with the device's account (AmtSystem.Sol.cs); the host end is the
// stream of the host's serial port, which the host opens (the Outpost serial agent). Bytes pass between the two
// unchanged; what the console sends while the host end is closed is lost, as on a serial port that nobody reads.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private TcpListener solListener;
        private Socket solConsole;
        private SerialHostPort solHost;

        public int RedirectionPort { get { return Port + 2; } }

        /// <summary>
        /// Opens the host end of the link, closing the one opened before; from the first opening on, the device
        /// takes consoles at its redirection port, the newest in place of the one before.
        /// </summary>
        public Stream OpenSerialHost()
        {
            lock (this)
            {
                if (solListener == null)
                {
                    solListener = new TcpListener(IPAddress.Parse(Address), RedirectionPort);
                    solListener.Start();
                    new Thread(AcceptConsoles) { IsBackground = true }.Start();
                }
                if (solHost != null) solHost.Close();
                Socket c = solConsole;
                if (c != null && c.Available > 0) c.Receive(new byte[c.Available]);
                return solHost = new SerialHostPort(this);
            }
        }

        /// <summary>
        /// A console first sends the account (two length-prefixed UTF-8 strings) and gets back 1 if it is the
        /// device's, else 0 and the connection ends.
        /// </summary>
        private void AcceptConsoles()
        {
            while (true)
            {
                Socket c = solListener.AcceptSocket();
                try
                {
                    c.ReceiveTimeout = 5000;
                    NetworkStream s = new NetworkStream(c);
                    BinaryReader r = new BinaryReader(s);
                    bool ok = Authenticate(r.ReadString(), r.ReadString());
                    s.WriteByte(ok ? (byte)1 : (byte)0);
                    c.ReceiveTimeout = 0;
                    if (!ok) { c.Close(); continue; }
                }
                catch (IOException) { c.Close(); continue; }
                lock (this)
                {
                    if (solConsole != null) solConsole.Close();
                    solConsole = c;
                }
            }
        }

        /// <summary>
        /// The host end: reads what the console sends and writes to it; while no console is there, reading waits
        /// and writing goes nowhere.
        /// </summary>
        private class SerialHostPort : Stream
        {
            private AmtDevice device;
            private volatile bool open = true;

            public SerialHostPort(AmtDevice device)
            {
                this.device = device;
            }

            public override bool CanRead { get { return open; } }
            public override bool CanWrite { get { return open; } }
            public override bool CanSeek { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Flush() { }

            /// <summary>
            /// Returns 0 once this end is closed.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                while (open)
                {
                    Socket c = device.solConsole;
                    if (c == null) { Thread.Sleep(200); continue; }
                    int n = 0;
                    try
                    {
                        if (!c.Poll(200000, SelectMode.SelectRead)) continue;
                        n = c.Receive(buffer, offset, count, SocketFlags.None);
                    }
                    catch (SocketException) { }
                    catch (ObjectDisposedException) { }
                    if (n > 0) return open ? n : 0;
                    // The console left.
                    lock (device) if (device.solConsole == c) device.solConsole = null;
                    c.Close();
                }
                return 0;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                if (!open) throw new ObjectDisposedException("SerialHostPort");
                Socket c = device.solConsole;
                if (c == null) return;
                try { c.Send(buffer, offset, count, SocketFlags.None); }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }

            protected override void Dispose(bool disposing)
            {
                open = false;
                base.Dispose(disposing);
            }
        }
    }
}
