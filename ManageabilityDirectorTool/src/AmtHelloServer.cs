using System;
using System.Net.Sockets;
using System.Net;
using ManageabilityStack;
using System.Text;
using System.Collections;

namespace ManageabilityDirectorTool
{
    /// <summary>
    /// Active Management Technology -  HELLO protocol server implements all HELLO handling.
    /// </summary>
    /// <example>
    /// <code>
    ///	AmtHelloServer amtHelloServer = new AmtHelloServer();
    ///	amtHelloServer.HelloEvent += new AmtHelloServer.HelloHandler(this.amtHelloServer_Hello);
    ///	amtHelloServer.Start();
    /// </code>
    /// </example>
    public class AmtHelloServer
    {
        public delegate void StateChangeHandler(AmtHelloServer sender);	// Delegate for HELLO turned on/off
        public delegate void HelloHandler(AmtHelloServer sender, AmtHello msg); // Delegate for HELLO messages from AMT systems
        public event StateChangeHandler StateChangeEvent;
        public event HelloHandler HelloEvent;

        private TcpListener tcpListener = null;		// TCP listener for the server
        // The accept and read callbacks of several clients run on different pool threads.
        private ArrayList tcpClients = ArrayList.Synchronized(new ArrayList());
        private Hashtable tcpBufList = Hashtable.Synchronized(new Hashtable());
        private Hashtable tcpEpList = Hashtable.Synchronized(new Hashtable());
        private Hashtable tcpHelloList = Hashtable.Synchronized(new Hashtable());
        private ushort port;							// TCP port to listen on

        /// <summary>
        /// Server HELLO information. The HELLO message will contain information about the AMT error sending the
        /// message along with most of the IP and network setup information.
        /// </summary>
        [Serializable]
        public class AmtHello
        {
            public byte[] Data;				// Raw binary data sent from the AMT devices
            public string Pid;				// Extracted PID if the large format is used
            public byte[][] CertHash;
            public DateTime ReceivedTime;
            public IPEndPoint RemoteEndPoint;
            public int Version;

            public AmtHello(byte[] buf, IPEndPoint ep)
            {
                Data = buf;
                ReceivedTime = DateTime.Now;
                RemoteEndPoint = ep;
                // Only byte 2 is read here, while GetVersion reads bytes 2 and 3 as a 16-bit
                // value, so the two can differ.
                Version = (buf.Length > 2) ? buf[2] : 0;
                // Only a message of exactly 32 bytes carries a PID, in bytes 24 to 31.
                if (buf.Length == 32)
                {
                    byte[] pidBytes = new byte[8];
                    Array.Copy(buf, 24, pidBytes, 0, 8);
                    Pid = Encoding.UTF8.GetString(pidBytes);
                    // If UTF-8 decoding of the eight bytes does not give exactly 8 characters, the
                    // PID is kept without the dash.
                    if (Pid.Length == 8) Pid = Pid.Substring(0, 4) + '-' + Pid.Substring(4, 4);
                }
                // In version 3, byte 24 holds the entry count and entries start at 26. Each entry
                // is a length byte and that many bytes, followed by one byte that is skipped. For
                // example, length 20 at offset 26 gives data in bytes 27 to 46, and the next
                // length is read at 48.
                if (Version == 3 && buf.Length > 24)
                {
                    // Get the CertHash
                    // reference: MEBx User Guide (Rev 1.1)
                    int dnCount = buf[24];
                    CertHash = new byte[dnCount][];
                    int offset = 26;
                    for (int i = 0; i < dnCount; i++)
                    {
                        // A truncated entry ends parsing, and CertHash keeps only the complete
                        // entries read so far.
                        if (offset >= buf.Length || offset + 1 + buf[offset] > buf.Length)
                        {
                            Array.Resize(ref CertHash, i);
                            break;
                        }
                        CertHash[i] = new byte[buf[offset]];
                        Array.Copy(buf, offset + 1, CertHash[i], 0, buf[offset]);
                        offset += buf[offset] + 2;
                    }
                }
            }

            public bool NetworkPasswordChanged
            {
                get
                {
                    if (Data.Length < 2) return false;
                    // True when either of the first two bytes is nonzero.
                    return ((BitConverter.ToInt16(Data, 0) == 0) ? false : true);
                }
            }

            public Guid GetGuid()
            {
                // The GUID is bytes 8 to 23, so at least 24 bytes are needed.
                if (Data.Length < 24) return Guid.Empty;
                byte[] guidBytes = new byte[16];
                Array.Copy(Data, 8, guidBytes, 0, 16);
                return new Guid(guidBytes);
            }

            public float GetVersion()
            {
                if (Data.Length < 4) return 0;
                // The 16-bit value is read in machine byte order and widened to float.
                return BitConverter.ToInt16(Data, 2);
            }
        }

        /// <summary>
        /// AMT Server constructor. Default port 9971.
        /// </summary>
        public AmtHelloServer()
        {
            port = 9971;
        }

        /// <summary>
        /// AMT Server constructor.
        /// </summary>
        /// <param name="port">TCP port to listen on for AMT HELLO messages</param>
        public AmtHelloServer(ushort port)
        {
            this.port = port;
        }

        /// <summary>
        /// Indicates if the server is running
        /// </summary>
        public bool IsListening
        {
            get
            {
                return (tcpListener == null) ? false : true;
            }
        }

        /// <summary>
        /// Returns the number of TCP clients connected to the server at any given time.
        /// </summary>
        public int Connections
        {
            get
            {
                return tcpClients.Count;
            }
        }

        /// <summary>
        /// Returns the port we are listening on.
        /// </summary>
        public ushort ListenPort
        {
            get
            {
                return port;
            }
        }

        /// <summary>
        /// Starts the HELLO server
        /// </summary>
        public void Start()
        {
            // Calling Start while already listening does nothing.
            if (tcpListener != null) return;
            tcpListener = new TcpListener(IPAddress.Any, port);
            try { tcpListener.Start(); tcpListener.BeginAcceptTcpClient(new AsyncCallback(ListenerEvent), this); }
            catch (SocketException) { tcpListener = null; }
            // Fires on failure too, with tcpListener reset so IsListening reports false, for
            // example when the port cannot be bound.
            if (StateChangeEvent != null) StateChangeEvent(this);
        }

        /// <summary>
        /// Stops the HELLO server
        /// </summary>
        public void Stop()
        {
            if (tcpListener != null)
            {
                tcpListener.Stop();
                tcpListener = null;
            }
            // Iterates over a snapshot so that accept and read callbacks changing tcpClients on
            // pool threads cannot break the enumeration.
            foreach (TcpClient client in tcpClients.ToArray()) client.Close();
            tcpClients.Clear();
            tcpBufList.Clear();
            if (StateChangeEvent != null) StateChangeEvent(this);
        }

        private void ListenerEvent(IAsyncResult r)
        {
            // Stop may clear tcpListener on another thread meanwhile.
            TcpListener listener = tcpListener;
            if (listener == null) return;
            TcpClient client = null;
            try
            {
                // The endpoint is saved now because CloseTcp needs it after the socket has been
                // closed.
                client = listener.EndAcceptTcpClient(r);
                tcpEpList.Add(client, (IPEndPoint)client.Client.RemoteEndPoint);
                tcpClients.Add(client);
            }
            catch (ObjectDisposedException) { return; }
            catch (SocketException)     // A peer reset while being accepted; the others are still accepted.
            {
                if (client != null) client.Close();
                client = null;
            }
            // Accepting is re-armed after every accept, failed or not, so one bad peer does not
            // stop the server.
            try { listener.BeginAcceptTcpClient(new AsyncCallback(ListenerEvent), this); }
            catch (InvalidOperationException) { }     // Stopped meanwhile.
            if (client == null) return;
            if (StateChangeEvent != null) StateChangeEvent(this);

            // Start a read operation, if there is data, we will be actually reading something.
            byte[] buf = new byte[1024];
            // ReadEvent only receives the client as its state, so the buffer is found through this
            // table.
            tcpBufList[client] = buf;
            // ObjectDisposedException derives from InvalidOperationException, so a client closed
            // meanwhile also goes through CloseTcp.
            try { client.GetStream().BeginRead(buf, 0, 1024, new AsyncCallback(ReadEvent), client); }
            catch (InvalidOperationException) { CloseTcp(client); }
            catch (System.IO.IOException) { CloseTcp(client); }
        }

        private void ReadEvent(IAsyncResult r)
        {
            TcpClient client = (TcpClient)r.AsyncState;
            byte[] buf = (byte[])tcpBufList[client];
            if (client == null) return;

            // See how many bytes we have read
            int readByteCount;
            // A client closed by Stop lands here as ObjectDisposedException, a kind of
            // InvalidOperationException, and CloseTcp still delivers any HELLO data already read.
            try
            {
                readByteCount = client.GetStream().EndRead(r);
            }
            catch (InvalidOperationException) { CloseTcp(client); return; }
            catch (System.IO.IOException) { CloseTcp(client); return; }
            // A HELLO is framed by the connection itself: it is only complete once the peer
            // closes, which shows up as a zero-byte read.
            if (readByteCount == 0) { CloseTcp(client); return; }

            // Add the data we just read to the HELLO buffer
            if (!tcpHelloList.ContainsKey(client))
            {
                byte[] data = new byte[readByteCount];
                Array.Copy(buf, data, readByteCount);
                tcpHelloList[client] = data;
            }
            else
            {
                // Each read is appended, so a HELLO split across several TCP reads is reassembled
                // whole.
                byte[] stored = (byte[])tcpHelloList[client];
                byte[] data = new byte[stored.Length + readByteCount];
                Array.Copy(stored, data, stored.Length);
                Array.Copy(buf, 0, data, stored.Length, readByteCount);
                tcpHelloList[client] = data;
            }

            // Start to read for the next buffer of data
            buf = new byte[1024];
            tcpBufList[client] = buf;
            // The ObjectDisposedException catch has to come before the InvalidOperationException
            // catch, because it is the derived type.
            try { client.GetStream().BeginRead(buf, 0, 1024, new AsyncCallback(ReadEvent), client); }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { CloseTcp(client); }
            catch (System.IO.IOException) { CloseTcp(client); }
        }

        private void CloseTcp(TcpClient client)
        {
            client.Close();
            tcpClients.Remove(client);
            tcpBufList.Remove(client);

            // If we have HELLO data, process it.
            byte[] buf = (byte[])tcpHelloList[client];
            if (buf != null && buf.Length > 0)
            {
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Security, "Got HELLO data", "HEX: " + Utils.BytesToHex(buf) + "\r\n\r\nUTF: " + Encoding.UTF8.GetString(buf));
                // The endpoint comes from tcpEpList because the socket is already closed here.
                if (HelloEvent != null) HelloEvent(this, new AmtHello(buf, (IPEndPoint)tcpEpList[client]));
            }
            // Hello data
            tcpEpList.Remove(client);
            tcpHelloList.Remove(client);
            if (StateChangeEvent != null) StateChangeEvent(this);
        }

        public void InjectFakeHello(AmtHello msg)
        {
            // The message is built again from Data, so ReceivedTime is now and Pid and CertHash
            // are parsed again.
            if (HelloEvent != null) HelloEvent(this, new AmtHello(msg.Data, msg.RemoteEndPoint));
        }
    }
}
