using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ManageabilityControls
{
    /// <summary>
    /// Shows the product name, its version and links to the news, downloads and forums pages.
    /// Its static members give the suite version and the rebranding of images to all the tools.
    /// </summary>
    public partial class AboutForm : Form
    {
        /// <summary>
        /// Address of the news page. The project has no real address, so it points at this computer.
        /// </summary>
        public static string NewsUrl = "http://localhost/news";
        /// <summary>
        /// Address of the downloads page.
        /// </summary>
        public static string DownloadsUrl = "http://localhost/downloads";
        /// <summary>
        /// Address of the forums page.
        /// </summary>
        public static string ForumsUrl = "http://localhost/forums";

        /// <summary>
        /// Fills the dialog with the product names and the version.
        /// </summary>
        /// <param name="productName">Name of the tool, shown in large type.</param>
        /// <param name="productSubName">Line shown under the name.</param>
        public AboutForm(string productName, string productSubName)
        {
            InitializeComponent();
            this.Text = "About " + productName;
            productNameLabel.Text = productName;
            productSubNameLabel.Text = productSubName;
            versionLabel.Text = versionLabel.Text.Replace("0.00", VersionString);
        }

        /// <summary>
        /// The version of the suite as "major.minor", for example "1.05", from this assembly's version.
        /// </summary>
        public static string VersionString
        {
            get
            {
                Version v = typeof(AboutForm).Assembly.GetName().Version;
                return v.Major + "." + v.Minor.ToString("00");
            }
        }

        /// <summary>
        /// Returns the image of the given file in the application's folder if it exists, so a
        /// rebranded installation can replace built-in images; else returns the fallback.
        /// </summary>
        /// <param name="fileName">File name, relative to the application's folder.</param>
        /// <param name="fallback">Built-in image to use when there is no such file.</param>
        public static Image RebrandImageEx(string fileName, Image fallback)
        {
            string path = Path.Combine(Application.StartupPath, fileName);
            if (File.Exists(path)) return Image.FromFile(path);
            return fallback;
        }

        /// <summary>
        /// Opens the news page in the browser.
        /// </summary>
        public static void GotoNews()
        {
            OpenUrl(NewsUrl);
        }

        /// <summary>
        /// Opens the downloads page in the browser.
        /// </summary>
        public static void GotoDownloads()
        {
            OpenUrl(DownloadsUrl);
        }

        /// <summary>
        /// Opens the forums page in the browser.
        /// </summary>
        public static void GotoForums()
        {
            OpenUrl(ForumsUrl);
        }

        /// <summary>
        /// Starts the browser on the address; a missing browser is ignored.
        /// </summary>
        private static void OpenUrl(string url)
        {
            try { Process.Start(url); }
            catch (Exception) { }
        }

        private void newsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GotoNews();
        }

        private void downloadsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GotoDownloads();
        }

        private void forumsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GotoForums();
        }
    }
}
