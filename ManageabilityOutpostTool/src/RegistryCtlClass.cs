using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// The registry keys shared by the Outpost control panel and the Outpost service.
    /// </summary>
    public static class RegistryCtlClass
    {
        /// <summary>
        /// HKLM\SOFTWARE\Manageability\Outpost: the settings and states the panel and the service
        /// exchange (Username, PasswordBin, Connected, ConnectAutomatic, SerialAgent, WatchdogsEx,
        /// SerialAgentPermissions).
        /// </summary>
        public static RegistryKey OutpostDataRegistry = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Manageability\Outpost");

        /// <summary>
        /// Returns the service's key, HKLM\SYSTEM\CurrentControlSet\Services\(service name),
        /// created if missing.
        /// </summary>
        public static RegistryKey GetServiceKey()
        {
            return Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\" + ServiceCtlClass.ServiceName);
        }

        /// <summary>
        /// Waits until the string value valueName of OutpostDataRegistry equals expected. Returns
        /// false if that takes more than the given seconds (-1: no limit). Keeps the UI alive
        /// while it waits.
        /// </summary>
        public static bool WaitForStringValue(string valueName, string expected, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!expected.Equals(OutpostDataRegistry.GetValue(valueName, "").ToString()))
            {
                if (seconds >= 0 && DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return true;
        }
    }
}
