// Stand-in for the device's security administration and platform data: the interfaces it enables (web interface,
// serial over LAN, IDE redirection), read from its <Security webUI=".." serialOverLAN=".." ideRedirection=".."/>
// element and changed in memory; its domain name (the device's domain attribute) and its BIOS version
// (<Bios version=".."/>).
using System.Xml;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private AmtSecurityAdmin.EnabledInterfaces interfaces;

        /// <summary>
        /// The interfaces the device enables, read from the device file on first use.
        /// </summary>
        public AmtSecurityAdmin.EnabledInterfaces Interfaces
        {
            get
            {
                lock (this)
                {
                    if (interfaces == null)
                    {
                        XmlElement e = Element == null ? null : Element["Security"];
                        interfaces = new AmtSecurityAdmin.EnabledInterfaces();
                        interfaces.WebUI = e != null && e.GetAttribute("webUI") == "true";
                        interfaces.SerialOverLAN = e != null && e.GetAttribute("serialOverLAN") == "true";
                        interfaces.IdeRedirection = e != null && e.GetAttribute("ideRedirection") == "true";
                    }
                    return interfaces;
                }
            }
            set { lock (this) interfaces = value; }
        }

        /// <summary>
        /// The device's domain name; null when the device file gives none.
        /// </summary>
        public string DomainName
        {
            get { return Element != null && Element.HasAttribute("domain") ? Element.GetAttribute("domain") : null; }
        }

        /// <summary>
        /// The version of the device's BIOS; null when the device file gives none.
        /// </summary>
        public string BiosVersion
        {
            get
            {
                XmlElement e = Element == null ? null : Element["Bios"];
                return e == null ? null : e.GetAttribute("version");
            }
        }
    }
}
