// Stand-in for the managed device's third-party storage: the registered applications come from the device's
// <Storage><Application vendor="..." application="..." handle="..."/></Storage> element.
using System.Collections.Generic;
using System.Xml;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private List<AmtStorageApplication> storageApplications;

        /// <summary>
        /// The applications registered in the storage, read from the device file on first use.
        /// </summary>
        public List<AmtStorageApplication> StorageApplications
        {
            get
            {
                lock (this)
                {
                    if (storageApplications == null)
                    {
                        storageApplications = new List<AmtStorageApplication>();
                        XmlElement s = Child("Storage");
                        if (s != null)
                        {
                            foreach (XmlElement a in s.GetElementsByTagName("Application"))
                                storageApplications.Add(new AmtStorageApplication(a.GetAttribute("vendor"), a.GetAttribute("application"), uint.Parse(a.GetAttribute("handle"))));
                        }
                    }
                    return storageApplications;
                }
            }
        }
    }
}
