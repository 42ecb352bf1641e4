using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using ManageabilityStack;
using ManageabilityCommanderTool.Properties;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// The hardware asset summary of a system as an HTML page, to save or print.
    /// </summary>
    public static class PrintExportClass
    {
        /// <summary>
        /// Writes the summary: a table of each part's values under the page's header, which is the file
        /// HardwareAssetHeader.htm of directory (read in its own encoding) when there is one, else the system's name.
        /// </summary>
        public static void SaveHardwareAssetToFile(AmtSystem system, string fileName, string directory)
        {
            AmtHardwareAssets assets = system.Assets;
            string name = WebUtility.HtmlEncode(system.HostNameIdentity.DisplayName);
            string header = Path.Combine(directory, "HardwareAssetHeader.htm");
            StringBuilder sb = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + Resources.TreeNode_Hardware_Asset + " - " + name + "</title></head><body>\r\n");
            sb.Append(File.Exists(header) ? File.ReadAllText(header, HTMLFileEncoding.GetEncoding(header)) : "<h1>" + name + "</h1>\r\n");
            Append(sb, Resources.TreeNode_Computer_System, assets.GetComputerSystem());
            Append(sb, Resources.TreeNode_System_Memory, assets.GetMemoryModules());
            Append(sb, Resources.TreeNode_Hardware_Device, assets.GetModules());
            Append(sb, Resources.TreeNode_Media_Device, assets.GetMediaDevices());
            Append(sb, Resources.TreeNode_System_Motherboard, assets.GetBaseBoard());
            Append(sb, Resources.TreeNode_System_BIOS, assets.GetBios());
            Append(sb, Resources.TreeNode_System_Processor, assets.GetProcessors());
            Append(sb, Resources.TreeNode_System_Battery, assets.GetBatteries());
            sb.Append("</body></html>\r\n");
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// A heading and a table of the public fields for each of the parts (one part or an array of them).
        /// </summary>
        private static void Append(StringBuilder sb, string title, object parts)
        {
            if (parts == null) return;
            foreach (object part in parts as IEnumerable ?? new object[] { parts })
            {
                sb.Append("<h2>" + WebUtility.HtmlEncode(title) + "</h2>\r\n<table border=\"1\" cellpadding=\"3\">\r\n");
                foreach (FieldInfo f in part.GetType().GetFields())
                {
                    object v = f.GetValue(part);
                    string s = v is DateTime ? ((DateTime)v).ToShortDateString() : Convert.ToString(v);
                    sb.Append("<tr><th align=\"left\">" + f.Name + "</th><td>" + WebUtility.HtmlEncode(s) + "</td></tr>\r\n");
                }
                sb.Append("</table>\r\n");
            }
        }
    }
}
