// Stand-in for the stack library's hardware inventory of a managed system: read from the connected device's
// <Hardware> element of the device file (AmtDevice.Items) and kept in a cache until ClearCache.
using System;
using System.Text;

namespace ManageabilityStack
{
    public class AmtHardwareComputerSystem
    {
        public string Manufacturer, Product, Version, SerialNumber;
        public Guid UUID;
    }

    public class AmtHardwareMemoryModule
    {
        /// <summary>Size in MB; 0 for an empty slot.</summary>
        public ulong Size;
        public uint Speed;
        public string FormFactor, Type, TypeDetailStr, Manufacturer, PartNumber, SerialNumber;
    }

    public class AmtHardwareModule
    {
        public string VendorIdStr, DeviceIdStr;
        public ushort DeviceID, SubvendorID, SubsystemID, DeviceLocation;
        public byte RevisionID, ProgIf, Subclass, Baseclass;
    }

    public class AmtHardwareMediaDevice
    {
        public string ModelNumber, SerialNumber, MaxMediaSizeLStr, CapabilitiesStr1 = "", CapabilitiesStr2 = "", CapabilitiesStr3 = "";
    }

    public class AmtHardwareBaseBoard
    {
        public string Manufacturer, Product, Version, SerialNumber, AssetTag;
        public bool Replaceable, ReplaceableSpecified;
    }

    public class AmtHardwareBios
    {
        private static readonly string[] characteristics = { null, null, null, "Characteristics not supported", "ISA", "MCA", "EISA", "PCI", "PC Card", "Plug and Play", "APM", "Flash upgradeable", "Shadowing", "VL-VESA", "ESCD", "Boot from CD", "Selectable boot", "BIOS ROM socketed", "Boot from PC Card", "EDD", "NEC 9800 floppy", "Toshiba floppy", "5.25\" 360 KB floppy", "5.25\" 1.2 MB floppy", "3.5\" 720 KB floppy", "3.5\" 2.88 MB floppy", "Print screen", "8042 keyboard", "Serial", "Printer", "CGA/mono video", "NEC PC-98" };

        public string Vendor, Version, ReleaseDate;
        public uint Characteristics;

        /// <summary>
        /// The names of the characteristic bits (SMBIOS BIOS characteristics) set in c, one a line.
        /// </summary>
        public static string GetCharacteristicsString(uint c)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 3; i < 32; i++) if ((c & (1u << i)) != 0) sb.Append(characteristics[i]).Append("\r\n");
            return sb.ToString().TrimEnd();
        }
    }

    public class AmtHardwareProcessor
    {
        public string SocketDesignation, Manufacturer, Status, Type, Family, UpgradeInformation, Version;
        public uint MaxSocketSpeed, CurrentSpeed;
        public bool SocketPopulated;
        public ulong ID;
    }

    public class AmtHardwareBattery
    {
        public DateTime SBDSManufactureDate;
        public uint DesignCapacity, DesignVoltage;
        public ushort SBDSSerialNumber;
        /// <summary>255 when unknown.</summary>
        public byte MaximumErrorInBatteryData = 255;
        public string DeviceChemistry, SerialNumber, SBDSVersionNumber, Location, Manufacturer, ManufactureDate, DeviceName, SBDSDeviceChemistry;
    }

    /// <summary>
    /// The hardware inventory of a managed system: the device's entries named after each type (AmtHardwareX:
    /// element X).
    /// </summary>
    public class AmtHardwareAssets
    {
        private AmtDeviceCache cache;

        public AmtHardwareAssets(AmtSystem system)
        {
            cache = new AmtDeviceCache(system);
        }

        public void ClearCache()
        {
            cache.Clear();
        }

        private T[] Get<T>() where T : new()
        {
            return cache.Get<T>("Hardware", typeof(T).Name.Substring("AmtHardware".Length));
        }

        private T First<T>() where T : class, new()
        {
            T[] a = Get<T>();
            return a.Length > 0 ? a[0] : null;
        }

        /// <summary>
        /// Reads the whole inventory into the cache.
        /// </summary>
        internal void Fetch()
        {
            GetComputerSystem(); GetMemoryModules(); GetModules(); GetMediaDevices(); GetBaseBoard(); GetBios(); GetProcessors(); GetBatteries();
        }

        public AmtHardwareComputerSystem GetComputerSystem() { return First<AmtHardwareComputerSystem>(); }
        public AmtHardwareMemoryModule[] GetMemoryModules() { return Get<AmtHardwareMemoryModule>(); }
        public AmtHardwareModule[] GetModules() { return Get<AmtHardwareModule>(); }
        public AmtHardwareMediaDevice[] GetMediaDevices() { return Get<AmtHardwareMediaDevice>(); }
        public AmtHardwareBaseBoard GetBaseBoard() { return First<AmtHardwareBaseBoard>(); }
        public AmtHardwareBios GetBios() { return First<AmtHardwareBios>(); }
        public AmtHardwareProcessor[] GetProcessors() { return Get<AmtHardwareProcessor>(); }
        public AmtHardwareBattery[] GetBatteries() { return Get<AmtHardwareBattery>(); }
    }
}
