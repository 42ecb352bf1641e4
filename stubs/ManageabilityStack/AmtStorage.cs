// Stand-in for the stack library's third-party storage types: the group permissions, the applications registered
// in a system's storage and the storage information read from the system.
using System.Collections.Generic;

namespace ManageabilityStack
{
    /// <summary>
    /// Access to a system's third-party storage.
    /// </summary>
    public class AmtStorageWrapper
    {
        /// <summary>
        /// What the members of a storage group may do.
        /// </summary>
        public enum AmtStorageGroupPermission
        {
            ReadOnly = 1,
            ReadWrite = 2
        }
    }

    /// <summary>
    /// An application registered in a system's storage.
    /// </summary>
    public class AmtStorageApplication
    {
        public string Vendor;
        public string Application;
        public uint Handle;

        public AmtStorageApplication(string vendor, string application, uint handle)
        {
            Vendor = vendor;
            Application = application;
            Handle = handle;
        }
    }

    /// <summary>
    /// Storage information of a system.
    /// </summary>
    public class LocalStorageInfo
    {
        private AmtSystem system;

        public LocalStorageInfo(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// The applications registered in the system's storage; none while it is disconnected.
        /// </summary>
        public AmtStorageApplication[] GetApplications()
        {
            AmtDevice d = system.Device;
            if (d == null) return new AmtStorageApplication[0];
            lock (d.StorageApplications) return d.StorageApplications.ToArray();
        }
    }
}
