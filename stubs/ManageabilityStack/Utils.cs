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
    }
}
