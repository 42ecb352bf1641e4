// Stand-in for the stack library's helpers: the members that the parts call.
using System;
using System.IO;
using System.Windows.Forms;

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
    }
}
