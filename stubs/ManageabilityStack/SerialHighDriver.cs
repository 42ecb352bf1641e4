// Stand-in for the stack library's serial-over-LAN driver: it writes named data blocks to the serial link and
// splits what the remote console sends into terminal characters, terminal escape codes and data blocks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace ManageabilityStack
{
    /// <summary>
    /// The terminal side of a serial-over-LAN link. A data block travels inside the terminal stream as
    /// ESC 'P' base64(UTF-8 name) [';' base64(data)] ESC '\' (no ';' when the data is null).
    /// </summary>
    public class SerialHighDriver
    {
        /// <summary>
        /// The terminal escape codes that the driver reports: ESC c, and the final letters of ESC '[' args.
        /// </summary>
        public enum EscCode { c, J, h, l, m, H, K }

        public delegate void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data);
        public delegate void ProcessCharHandler(SerialHighDriver sender, char c);
        public delegate void ProcessEscapeCodeHandler(SerialHighDriver sender, EscCode code, int[] args);

        /// <summary>
        /// Raised for each data block received.
        /// </summary>
        public event ProcessDataBlockHandler ProcessDataBlockEvent;

        /// <summary>
        /// Raised for each terminal character received (bytes as they come, one char per byte).
        /// </summary>
        public event ProcessCharHandler ProcessCharEvent;

        /// <summary>
        /// Raised for each escape code received, with its numeric arguments.
        /// </summary>
        public event ProcessEscapeCodeHandler ProcessEscapeCodeEvent;

        private enum ParseState { Text, Escape, Csi, Block, BlockEscape }

        private Stream link;
        private ParseState state = ParseState.Text;
        private StringBuilder pending = new StringBuilder();

        /// <summary>
        /// A driver that writes to the given link.
        /// </summary>
        public SerialHighDriver(Stream link)
        {
            this.link = link;
        }

        /// <summary>
        /// Reads the link on a worker thread, parsing what comes, until the link ends or is closed.
        /// </summary>
        public void Start()
        {
            Thread reader = new Thread(delegate()
            {
                byte[] buf = new byte[4096];
                int n;
                try { while ((n = link.Read(buf, 0, buf.Length)) > 0) ProcessData(buf, 0, n); }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        /// <summary>
        /// Closes the link.
        /// </summary>
        public void Close()
        {
            link.Close();
        }

        /// <summary>
        /// Sends a named data block to the remote side; data may be null.
        /// </summary>
        public void WriteDataBlock(string name, byte[] data)
        {
            string frame = "\x1bP" + Convert.ToBase64String(Encoding.UTF8.GetBytes(name)) + (data == null ? "" : ";" + Convert.ToBase64String(data)) + "\x1b\\";
            byte[] b = Encoding.ASCII.GetBytes(frame);
            lock (link)
            {
                link.Write(b, 0, b.Length);
                link.Flush();
            }
        }

        /// <summary>
        /// Parses bytes received from the link and raises the events for what they hold. A sequence may be split
        /// across calls.
        /// </summary>
        public void ProcessData(byte[] buf, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                char c = (char)buf[i];
                switch (state)
                {
                    case ParseState.Text:
                        if (c == '\x1b') state = ParseState.Escape;
                        else if (ProcessCharEvent != null) ProcessCharEvent(this, c);
                        break;
                    case ParseState.Escape:
                        pending.Length = 0;
                        state = (c == '[') ? ParseState.Csi : (c == 'P') ? ParseState.Block : ParseState.Text;
                        if (c == 'c') RaiseEscapeCode(EscCode.c, new int[0]);
                        break;
                    case ParseState.Csi:
                        if (char.IsDigit(c) || c == ';' || c == '?') { pending.Append(c); break; }
                        state = ParseState.Text;
                        if ("JhlmHK".IndexOf(c) >= 0) RaiseEscapeCode((EscCode)Enum.Parse(typeof(EscCode), c.ToString()), ParseArgs(pending.ToString()));
                        break;
                    case ParseState.Block:
                        if (c == '\x1b') state = ParseState.BlockEscape; else pending.Append(c);
                        break;
                    case ParseState.BlockEscape:
                        if (c == '\\')
                        {
                            state = ParseState.Text;
                            RaiseDataBlock(pending.ToString());
                        }
                        else
                        {
                            pending.Append('\x1b').Append(c);
                            state = ParseState.Block;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// "5;10" gives { 5, 10 }, "" gives none; a '?' (private mode mark) is skipped and an empty argument
        /// counts as 0.
        /// </summary>
        private static int[] ParseArgs(string s)
        {
            s = s.Replace("?", "");
            if (s.Length == 0) return new int[0];
            List<int> args = new List<int>();
            foreach (string a in s.Split(';')) args.Add(a.Length == 0 ? 0 : int.Parse(a));
            return args.ToArray();
        }

        private void RaiseEscapeCode(EscCode code, int[] args)
        {
            if (ProcessEscapeCodeEvent != null) ProcessEscapeCodeEvent(this, code, args);
        }

        private void RaiseDataBlock(string frame)
        {
            string[] parts = frame.Split(';');
            string name = Encoding.UTF8.GetString(Convert.FromBase64String(parts[0]));
            byte[] data = parts.Length > 1 ? Convert.FromBase64String(parts[1]) : null;
            if (ProcessDataBlockEvent != null) ProcessDataBlockEvent(this, name, data);
        }
    }
}
