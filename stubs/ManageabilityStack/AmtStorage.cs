// Stand-in for the stack library's third-party storage types: the group permissions, the applications registered
// in a system's storage and the storage information read from the system; the enterprises, their applications and
// the applications' blocks, which are the device's state (AmtDevice.Items, elements Enterprise,
// StorageApplication and Block of the device's <Storage>).
using System;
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

        public enum AmtStorageStatus
        {
            Success = 0,
            /// <summary>The entry is not (or no longer) in the storage.</summary>
            InvalidHandle = 1
        }
    }

    public class AmtEnterprise
    {
        public string Name;
        public uint Handle;
    }

    public class AmtApplication
    {
        public string EnterpriseName, ApplicationName, VendorName;
        public bool PartnerApplication;
        public Guid UUID;
    }

    public class AmtStorageBlock
    {
        public string Name;
        public Guid ApplicationUUID;
        internal AmtStorage Storage;

        /// <summary>
        /// Frees the block in the storage.
        /// </summary>
        public AmtStorageWrapper.AmtStorageStatus Remove()
        {
            return Storage.Remove(this, "Block");
        }
    }

    /// <summary>
    /// The third-party storage of a managed system.
    /// </summary>
    public class AmtStorage
    {
        private AmtDeviceCache cache;

        public AmtStorage(AmtSystem system)
        {
            cache = new AmtDeviceCache(system);
        }

        public void ClearCache()
        {
            cache.Clear();
        }

        public AmtEnterprise[] GetEnterpriseEntries()
        {
            return cache.Get<AmtEnterprise>("Storage", "Enterprise");
        }

        public AmtApplication[] GetApplications(AmtEnterprise enterprise)
        {
            return Array.FindAll(cache.Get<AmtApplication>("Storage", "StorageApplication"), a => a.EnterpriseName == enterprise.Name);
        }

        public AmtStorageBlock[] GetBlocks(AmtApplication application)
        {
            AmtStorageBlock[] blocks = Array.FindAll(cache.Get<AmtStorageBlock>("Storage", "Block"), b => b.ApplicationUUID == application.UUID);
            foreach (AmtStorageBlock b in blocks) b.Storage = this;
            return blocks;
        }

        public void RemoveEnterpriseEntry(AmtEnterprise enterprise)
        {
            Remove(enterprise, "Enterprise");
        }

        public void RemoveApplication(AmtApplication application)
        {
            Remove(application, "StorageApplication");
        }

        internal AmtStorageWrapper.AmtStorageStatus Remove<T>(T entry, string name) where T : new()
        {
            List<T> items = cache.Device.Items<T>("Storage", name);
            bool removed;
            lock (items) removed = items.Remove(entry);
            cache.Clear();
            return removed ? AmtStorageWrapper.AmtStorageStatus.Success : AmtStorageWrapper.AmtStorageStatus.InvalidHandle;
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
