// Stand-in for the device's security administration: the interfaces it enables (web interface, serial over LAN,
// IDE redirection), read from its <Security webUI=".." serialOverLAN=".." ideRedirection=".."/> element and
// changed in memory.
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
                        XmlElement e = Child("Security");
                        interfaces = new AmtSecurityAdmin.EnabledInterfaces();
                        interfaces.WebUI = Get(e, "webUI", "false") == "true";
                        interfaces.SerialOverLAN = Get(e, "serialOverLAN", "false") == "true";
                        interfaces.IdeRedirection = Get(e, "ideRedirection", "false") == "true";
                    }
                    return interfaces;
                }
            }
            set { lock (this) interfaces = value; }
        }
    }
}
