// Stand-in for the stack library's third-party storage types: the group permissions, the applications registered
// in a system's storage and the storage information read from the system; the enterprises, their applications and
// the applications' blocks, which are the device's state (AmtDevice.Items, elements Enterprise,
// StorageApplication and Block of the device's <Storage size="bytes">). Each change is written to the device's
// audit log.
using System;
using System.Collections.Generic;
using System.Linq;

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
            InvalidHandle = 1,
            /// <summary>An enterprise of that name is there already.</summary>
            DuplicateName = 2,
            /// <summary>The block is larger than the space left.</summary>
            NotEnoughStorage = 3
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
        /// <summary>Bytes.</summary>
        public uint Size;
        internal AmtStorage Storage;

        /// <summary>
        /// Frees the block in the storage.
        /// </summary>
        public AmtStorageWrapper.AmtStorageStatus Remove()
        {
            return Storage.Remove(this, "Block", "Block \"" + Name + "\"");
        }
    }

    /// <summary>
    /// The third-party storage of a managed system.
    /// </summary>
    public class AmtStorage
    {
        private AmtSystem system;
        private AmtDeviceCache cache;

        public AmtStorage(AmtSystem system)
        {
            this.system = system;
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

        /// <summary>
        /// The size of the storage in bytes.
        /// </summary>
        public uint GetTotalSize()
        {
            string size = AmtDevice.Get(cache.Device.Child("Storage"), "size", "");
            return size.Length == 0 ? 0 : uint.Parse(size);
        }

        /// <summary>
        /// The bytes that no block takes.
        /// </summary>
        public uint GetFreeSize()
        {
            return GetTotalSize() - (uint)cache.Get<AmtStorageBlock>("Storage", "Block").Sum(b => b.Size);
        }

        public AmtStorageWrapper.AmtStorageStatus AddEnterpriseEntry(string name)
        {
            List<AmtEnterprise> enterprises = cache.Device.Items<AmtEnterprise>("Storage", "Enterprise");
            lock (enterprises)
            {
                if (enterprises.Exists(e => e.Name == name)) return AmtStorageWrapper.AmtStorageStatus.DuplicateName;
                enterprises.Add(new AmtEnterprise { Name = name, Handle = enterprises.Count == 0 ? 1 : enterprises.Max(e => e.Handle) + 1 });
            }
            return Changed("Enterprise \"" + name + "\" added");
        }

        /// <summary>
        /// Allocates a block for the application of the enterprise, which is registered at its first block.
        /// </summary>
        public AmtStorageWrapper.AmtStorageStatus AllocateBlock(AmtEnterprise enterprise, string vendorName, string applicationName, string blockName, uint size)
        {
            List<AmtStorageBlock> blocks = cache.Device.Items<AmtStorageBlock>("Storage", "Block");
            lock (blocks) if (size > GetTotalSize() - blocks.Sum(b => b.Size)) return AmtStorageWrapper.AmtStorageStatus.NotEnoughStorage;
            List<AmtApplication> applications = cache.Device.Items<AmtApplication>("Storage", "StorageApplication");
            AmtApplication application;
            lock (applications)
            {
                application = applications.Find(a => a.EnterpriseName == enterprise.Name && a.VendorName == vendorName && a.ApplicationName == applicationName);
                if (application == null)
                {
                    application = new AmtApplication { EnterpriseName = enterprise.Name, VendorName = vendorName, ApplicationName = applicationName, UUID = Guid.NewGuid() };
                    applications.Add(application);
                }
            }
            lock (blocks) blocks.Add(new AmtStorageBlock { Name = blockName, ApplicationUUID = application.UUID, Size = size });
            return Changed("Block \"" + blockName + "\" of " + size + " bytes allocated for " + applicationName);
        }

        /// <summary>
        /// Removes the enterprise with its applications and their blocks.
        /// </summary>
        public void RemoveEnterpriseEntry(AmtEnterprise enterprise)
        {
            cache.Clear();
            foreach (AmtApplication a in GetApplications(enterprise)) RemoveApplication(a);
            Remove(enterprise, "Enterprise", "Enterprise \"" + enterprise.Name + "\"");
        }

        /// <summary>
        /// Removes the application with its blocks.
        /// </summary>
        public void RemoveApplication(AmtApplication application)
        {
            cache.Clear();
            foreach (AmtStorageBlock b in GetBlocks(application)) b.Remove();
            Remove(application, "StorageApplication", "Application \"" + application.ApplicationName + "\"");
        }

        internal AmtStorageWrapper.AmtStorageStatus Remove<T>(T entry, string name, string what) where T : new()
        {
            List<T> items = cache.Device.Items<T>("Storage", name);
            bool removed;
            lock (items) removed = items.Remove(entry);
            if (!removed) return AmtStorageWrapper.AmtStorageStatus.InvalidHandle;
            return Changed(what + " removed");
        }

        private AmtStorageWrapper.AmtStorageStatus Changed(string what)
        {
            cache.Clear();
            cache.Device.Audit(system.Username, "Storage Administration", what);
            return AmtStorageWrapper.AmtStorageStatus.Success;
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
