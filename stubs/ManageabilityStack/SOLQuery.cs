// Stand-in for the stack library's diagnostic query and response messages, exchanged in "DIAG" data blocks with
// the remote agent over the serial-over-LAN link.
using System.IO;
using System.Text;

namespace ManageabilityStack
{
    /// <summary>
    /// A query to a provider of the remote diagnostic agent. Its bytes (little-endian): the sequence (2 bytes),
    /// target and method (length-prefixed UTF-8 strings), the argument count (4 bytes, -1 for none) and the
    /// arguments.
    /// </summary>
    public class SOLQuery
    {
        private string target;
        private string method;
        private string[] args;

        /// <summary>
        /// Sequence number, sent back unchanged in the response.
        /// </summary>
        public ushort Sequence { get; set; }

        /// <summary>
        /// The provider asked, and what it is asked.
        /// </summary>
        public string Target { get { return target; } }
        public string Method { get { return method; } }

        public SOLQuery(string target, string method, string[] args)
        {
            this.target = target;
            this.method = method;
            this.args = args;
        }

        /// <summary>
        /// Reads the sequence, target and method of a query's bytes, as the agent receives them.
        /// </summary>
        public SOLQuery(byte[] buf)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(buf), Encoding.UTF8);
            Sequence = r.ReadUInt16();
            target = r.ReadString();
            method = r.ReadString();
        }

        /// <summary>
        /// The query's bytes, as sent in a "DIAG" data block.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
            w.Write(Sequence);
            w.Write(target ?? "");
            w.Write(method ?? "");
            w.Write(args == null ? -1 : args.Length);
            if (args != null) foreach (string a in args) w.Write(a ?? "");
            w.Flush();
            return ms.ToArray();
        }
    }

    /// <summary>
    /// The agent's answer to a SOLQuery. Its bytes (little-endian): the query's sequence (2 bytes), the HRESULT
    /// (4 bytes, 0 for success), the string count (4 bytes, -1 for none) and the strings (length-prefixed UTF-8),
    /// then the result rows as one length-prefixed string in ManagementData's XML form (empty for none).
    /// </summary>
    public class SOLResponse
    {
        public ushort Sequence;
        public int HRESULT;
        public string[] StringData;
        public ManagementData[] XmlData;

        public SOLResponse(ushort sequence, int hresult, string[] stringData, ManagementData[] xmlData)
        {
            Sequence = sequence;
            HRESULT = hresult;
            StringData = stringData;
            XmlData = xmlData;
        }

        public SOLResponse(byte[] buf)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(buf), Encoding.UTF8);
            Sequence = r.ReadUInt16();
            HRESULT = r.ReadInt32();
            int count = r.ReadInt32();
            if (count >= 0)
            {
                StringData = new string[count];
                for (int i = 0; i < count; i++) StringData[i] = r.ReadString();
            }
            string xml = r.ReadString();
            if (xml.Length > 0) XmlData = ManagementData.GetFromXml(xml);
        }

        /// <summary>
        /// The response's bytes, as the agent sends them in a "DIAG" data block.
        /// </summary>
        public byte[] Serialize()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
            w.Write(Sequence);
            w.Write(HRESULT);
            w.Write(StringData == null ? -1 : StringData.Length);
            if (StringData != null) foreach (string s in StringData) w.Write(s);
            w.Write(XmlData == null ? "" : ManagementData.ToXml(XmlData));
            w.Flush();
            return ms.ToArray();
        }
    }
}
