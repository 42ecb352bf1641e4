// Stand-in for the stack library's helpers: the members that the parts call.
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ManageabilityStack
{
    /// <summary>
    /// Helpers shared by the tools.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Applies the custom branding to a displayed text: each line "text=replacement" of Branding.txt in the
        /// application's folder replaces that text. Without the file the text stays as it is.
        /// </summary>
        public static string FilterStrEx(string text)
        {
            string file = Path.Combine(Application.StartupPath, "Branding.txt");
            if (text == null || !File.Exists(file)) return text;
            foreach (string line in File.ReadAllLines(file))
            {
                int i = line.IndexOf('=');
                if (i > 0) text = text.Replace(line.Substring(0, i), line.Substring(i + 1));
            }
            return text;
        }

        /// <summary>
        /// An entry of a drop-down list: the text shown, a handle and a tag for the caller.
        /// </summary>
        public class DropDownItem
        {
            public string Text;
            public int Handle;
            public object Tag;

            public DropDownItem(string text, int handle, object tag)
            {
                Text = text;
                Handle = handle;
                Tag = tag;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// The fully qualified name of this computer, or null when it cannot be found.
        /// </summary>
        public static string GetLocalFqdn()
        {
            try
            {
                return System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).HostName;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Tells the user that a file could not be read or written.
        /// </summary>
        public static void FileErrorMessageBox(IWin32Window owner, Exception ex)
        {
            MessageBox.Show(owner, ex.Message, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Tells the user that a call failed.
        /// </summary>
        public static void ErrorMessageBox(IWin32Window owner, string title, string message)
        {
            MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Tells the user that a call to a device failed, with the status it returned.
        /// </summary>
        public static void ErrorMessageBox(IWin32Window owner, string call, AmtCallStatus status)
        {
            ErrorMessageBox(owner, call, call + " failed: " + status + " (0x" + ((uint)status).ToString("X") + ")");
        }

        public static bool IsMono()
        {
            return Type.GetType("Mono.Runtime") != null;
        }

        public static string BytesToHex(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// The bytes that the hexadecimal digits give (white space between them is left out); null when the text is
        /// not an even number of hexadecimal digits.
        /// </summary>
        public static byte[] HexToBytes(string hex)
        {
            hex = string.Concat(hex.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            if (hex.Length % 2 != 0) return null;
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out bytes[i])) return null;
            }
            return bytes;
        }

        /// <summary>
        /// The object as XML (UTF-8).
        /// </summary>
        public static string Serialize(object o, Type type)
        {
            MemoryStream m = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(m, settings)) new XmlSerializer(type).Serialize(w, o);
            return Encoding.UTF8.GetString(m.ToArray());
        }

        /// <summary>
        /// The object that Serialize made of the type; throws InvalidOperationException when the XML is not one.
        /// </summary>
        public static object Unserialize(string xml, Type type)
        {
            return new XmlSerializer(type).Deserialize(new StringReader(xml));
        }

        public static byte[] SerializeBinary(object o)
        {
            if (o == null) return null;
            MemoryStream m = new MemoryStream();
            new BinaryFormatter().Serialize(m, o);
            return m.ToArray();
        }

        public static object UnserializeBinary(byte[] data)
        {
            if (data == null) return null;
            return new BinaryFormatter().Deserialize(new MemoryStream(data));
        }

        /// <summary>
        /// Puts the object on the clipboard as XML, under the name of its type.
        /// </summary>
        public static void SerializeToClipboard(object o, Type type)
        {
            Clipboard.SetData(type.FullName, Serialize(o, type));
        }

        /// <summary>
        /// The object of the type that the clipboard holds, or null.
        /// </summary>
        public static object UnSerializeFromClipboard(Type type)
        {
            string xml = Clipboard.GetData(type.FullName) as string;
            if (xml == null) return null;
            try
            {
                return Unserialize(xml, type);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// The child of parent whose Tag is tag, or null.
        /// </summary>
        public static TreeNode GetNodeWithTag(TreeNode parent, object tag)
        {
            foreach (TreeNode n in parent.Nodes) if (n.Tag == tag) return n;
            return null;
        }

        /// <summary>
        /// The node under parent, at any depth, whose Tag is tag, or null.
        /// </summary>
        public static TreeNode GetNodeWithTagRec(TreeNode parent, object tag)
        {
            foreach (TreeNode n in parent.Nodes)
            {
                TreeNode found = n.Tag == tag ? n : GetNodeWithTagRec(n, tag);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The Tags of exactly the type among the children of parent.
        /// </summary>
        public static ArrayList GetNodeTagsofType(TreeNode parent, Type type)
        {
            ArrayList list = new ArrayList();
            foreach (TreeNode n in parent.Nodes) if (n.Tag != null && n.Tag.GetType() == type) list.Add(n.Tag);
            return list;
        }

        /// <summary>
        /// The Tags of exactly the type under parent, at any depth.
        /// </summary>
        public static ArrayList GetNodeTagsofTypeRec(TreeNode parent, Type type)
        {
            ArrayList list = new ArrayList();
            foreach (TreeNode n in parent.Nodes)
            {
                if (n.Tag != null && n.Tag.GetType() == type) list.Add(n.Tag);
                list.AddRange(GetNodeTagsofTypeRec(n, type));
            }
            return list;
        }

        /// <summary>
        /// Adds child to parent before the first child whose text comes after its own.
        /// </summary>
        public static void AddTreeNodeSorted(TreeNode parent, TreeNode child)
        {
            int i = 0;
            while (i < parent.Nodes.Count && string.Compare(parent.Nodes[i].Text, child.Text, StringComparison.CurrentCultureIgnoreCase) <= 0) i++;
            parent.Nodes.Insert(i, child);
        }

        /// <summary>
        /// Drops from the box's text the characters that no IP address holds (digits, hex letters, '.' and ':'
        /// stay), keeping the caret in place.
        /// </summary>
        public static void FilterIpAddress(TextBox box)
        {
            StringBuilder sb = new StringBuilder();
            int caret = box.SelectionStart;
            for (int i = 0; i < box.Text.Length; i++)
            {
                char c = box.Text[i];
                if (Uri.IsHexDigit(c) || c == '.' || c == ':') sb.Append(c);
                else if (i < box.SelectionStart) caret--;
            }
            if (sb.ToString() == box.Text) return;
            box.Text = sb.ToString();
            box.SelectionStart = Math.Max(caret, 0);
        }
    }
}
