// Stand-in for the stack library's management data: the rows of one query with their XML and binary forms. Local
// WMI queries (Windows only) are answered from the instances kept in WmiInstances.xml beside the executable
// (stubs/Wmi/), a file in this class's own XML form.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ManageabilityStack
{
    /// <summary>
    /// The answer to one management query: one Hashtable of property name to string value per instance.
    /// </summary>
    public class ManagementData
    {
        /// <summary>
        /// The rows, one per instance; null when the query gave no answer.
        /// </summary>
        public Hashtable[] Data;

        /// <summary>
        /// The WMI query that gave the rows, or null for a query of another kind.
        /// </summary>
        public string WmiQuery;

        /// <summary>
        /// What was asked, as shown for a query that is not a WMI query.
        /// </summary>
        public string QueryDetail;

        private static readonly string WmiInstancesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WmiInstances.xml");

        private static readonly Regex selectRegex = new Regex(@"^\s*select\s+(.+?)\s+from\s+(\w+)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Runs a local WMI query given as "WMI|prefix|query": the query's class picks the instances of the
        /// instances file and its selected properties ("*" for all) pick their values.
        /// </summary>
        public static ManagementData GetWmiQuery(string request)
        {
            string[] parts = request.Split(new char[] { '|' }, 3);
            ManagementData md = new ManagementData();
            md.WmiQuery = parts[parts.Length - 1];
            md.QueryDetail = request;
            md.Data = new Hashtable[0];
            Match q = selectRegex.Match(md.WmiQuery);
            if (!q.Success || !File.Exists(WmiInstancesFile)) return md;

            string[] selected = q.Groups[1].Value.Split(',');
            ArrayList rows = new ArrayList();
            foreach (ManagementData instances in GetFromXml(File.ReadAllText(WmiInstancesFile)))
            {
                Match c = selectRegex.Match(instances.WmiQuery ?? "");
                if (!c.Success || string.Compare(c.Groups[2].Value, q.Groups[2].Value, true) != 0) continue;
                foreach (Hashtable instance in instances.Data)
                {
                    if (selected.Length == 1 && selected[0].Trim() == "*") { rows.Add(instance); continue; }
                    Hashtable row = new Hashtable();
                    foreach (string name in selected)
                    {
                        foreach (string key in instance.Keys)
                        {
                            if (string.Compare(key, name.Trim(), true) == 0) row[key] = instance[key];
                        }
                    }
                    rows.Add(row);
                }
            }
            md.Data = (Hashtable[])rows.ToArray(typeof(Hashtable));
            return md;
        }

        /// <summary>
        /// The XML form: &lt;ManagementData&gt; holds one &lt;Query WmiQuery=".." QueryDetail=".."&gt; per entry, whose
        /// &lt;Data&gt; (absent when Data is null) holds one &lt;Row&gt; of &lt;Property Name=".." Value=".."/&gt; per
        /// instance. An absent attribute stands for null.
        /// </summary>
        public static string ToXml(ManagementData[] list)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ManagementData");
            doc.AppendChild(root);
            foreach (ManagementData md in list ?? new ManagementData[0])
            {
                XmlElement query = doc.CreateElement("Query");
                if (md.WmiQuery != null) query.SetAttribute("WmiQuery", md.WmiQuery);
                if (md.QueryDetail != null) query.SetAttribute("QueryDetail", md.QueryDetail);
                root.AppendChild(query);
                if (md.Data == null) continue;
                XmlElement data = doc.CreateElement("Data");
                query.AppendChild(data);
                foreach (Hashtable h in md.Data)
                {
                    XmlElement row = doc.CreateElement("Row");
                    data.AppendChild(row);
                    foreach (DictionaryEntry p in h)
                    {
                        XmlElement property = doc.CreateElement("Property");
                        property.SetAttribute("Name", (string)p.Key);
                        if (p.Value != null) property.SetAttribute("Value", (string)p.Value);
                        row.AppendChild(property);
                    }
                }
            }
            StringWriter w = new StringWriter();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            using (XmlWriter x = XmlWriter.Create(w, settings)) doc.Save(x);
            return w.ToString();
        }

        /// <summary>
        /// Reads the XML form that ToXml writes.
        /// </summary>
        public static ManagementData[] GetFromXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            ArrayList list = new ArrayList();
            foreach (XmlElement query in doc.DocumentElement.GetElementsByTagName("Query"))
            {
                ManagementData md = new ManagementData();
                if (query.HasAttribute("WmiQuery")) md.WmiQuery = query.GetAttribute("WmiQuery");
                if (query.HasAttribute("QueryDetail")) md.QueryDetail = query.GetAttribute("QueryDetail");
                XmlElement data = query["Data"];
                if (data != null)
                {
                    ArrayList rows = new ArrayList();
                    foreach (XmlElement row in data.GetElementsByTagName("Row"))
                    {
                        Hashtable h = new Hashtable();
                        foreach (XmlElement property in row.GetElementsByTagName("Property"))
                        {
                            h[property.GetAttribute("Name")] = property.HasAttribute("Value") ? property.GetAttribute("Value") : null;
                        }
                        rows.Add(h);
                    }
                    md.Data = (Hashtable[])rows.ToArray(typeof(Hashtable));
                }
                list.Add(md);
            }
            return (ManagementData[])list.ToArray(typeof(ManagementData));
        }

        /// <summary>
        /// The binary form: the entry count, then per entry the two query strings, the row count (-1 for null
        /// Data) and per row its property count and name/value pairs. Each string is a presence flag and, when
        /// present, the length-prefixed UTF-8 text.
        /// </summary>
        public static byte[] ToBinary(ManagementData[] list)
        {
            if (list == null) list = new ManagementData[0];
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
            w.Write(list.Length);
            foreach (ManagementData md in list)
            {
                WriteString(w, md.WmiQuery);
                WriteString(w, md.QueryDetail);
                w.Write(md.Data == null ? -1 : md.Data.Length);
                if (md.Data == null) continue;
                foreach (Hashtable h in md.Data)
                {
                    w.Write(h.Count);
                    foreach (DictionaryEntry p in h)
                    {
                        w.Write((string)p.Key);
                        WriteString(w, (string)p.Value);
                    }
                }
            }
            w.Flush();
            return ms.ToArray();
        }

        /// <summary>
        /// Reads the binary form that ToBinary writes.
        /// </summary>
        public static ManagementData[] GetFromBinary(byte[] buf)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(buf), Encoding.UTF8);
            ManagementData[] list = new ManagementData[r.ReadInt32()];
            for (int i = 0; i < list.Length; i++)
            {
                ManagementData md = list[i] = new ManagementData();
                md.WmiQuery = ReadString(r);
                md.QueryDetail = ReadString(r);
                int rows = r.ReadInt32();
                if (rows < 0) continue;
                md.Data = new Hashtable[rows];
                for (int j = 0; j < rows; j++)
                {
                    Hashtable h = md.Data[j] = new Hashtable();
                    int count = r.ReadInt32();
                    for (int k = 0; k < count; k++) h[r.ReadString()] = ReadString(r);
                }
            }
            return list;
        }

        private static void WriteString(BinaryWriter w, string s)
        {
            w.Write(s != null);
            if (s != null) w.Write(s);
        }

        private static string ReadString(BinaryReader r)
        {
            return r.ReadBoolean() ? r.ReadString() : null;
        }
    }
}
