using System;
using Microsoft.Win32;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// Which diagnostic requests the serial agent answers over the serial-over-LAN link. The
    /// permissions are the bits of the DWORD value SerialAgentPermissions in OutpostDataRegistry
    /// (bit set: allowed); all are denied until allowed.
    /// </summary>
    public static class SerialAgentPermissionCtl
    {
        public enum Permissions
        {
            ListProviders,
            ListProviderQueries,
            RunProviderQueries,
            RunWmiQueries,
            ServiceInformation,
            ProcessInformation,
            HardwareInventory,
            EventLogs
        }

        /// <summary>
        /// One description per permission, in the order of Permissions.
        /// </summary>
        public static string[] PermissionDesc =
        {
            "List the diagnostic providers",
            "List each provider's queries",
            "Run diagnostic provider queries",
            "Run WMI queries",
            "Read service information",
            "Read process information",
            "Read hardware inventory",
            "Read event logs"
        };

        /// <summary>
        /// The status text of a permission, by the value GetPermission returns.
        /// </summary>
        public static string[] PermissionStatus = { "Deny", "Allow" };

        /// <summary>
        /// Returns 1 if the permission is allowed, 0 if it is denied.
        /// </summary>
        public static int GetPermission(Permissions permission)
        {
            int mask = (int)RegistryCtlClass.OutpostDataRegistry.GetValue("SerialAgentPermissions", 0);
            return (mask >> (int)permission) & 1;
        }

        /// <summary>
        /// Allows (1) or denies (0) the permission.
        /// </summary>
        public static void SetPermission(Permissions permission, int allowed)
        {
            int mask = (int)RegistryCtlClass.OutpostDataRegistry.GetValue("SerialAgentPermissions", 0);
            if (0 != allowed)
                mask |= 1 << (int)permission;
            else
                mask &= ~(1 << (int)permission);
            RegistryCtlClass.OutpostDataRegistry.SetValue("SerialAgentPermissions", mask, RegistryValueKind.DWord);
        }
    }
}
