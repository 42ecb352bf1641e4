using System;
using System.IO;
using ServiceControlManager;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// Installs, uninstalls, starts and stops the Outpost service and sends it custom commands,
    /// through the service control manager.
    /// </summary>
    public static class ServiceCtlClass
    {
        /// <summary>
        /// The name the Outpost service is installed under.
        /// </summary>
        public const string ServiceName = "ManageabilityOutpostService";

        public enum ServiceCtlStatus
        {
            NotInstalled,
            Stopped,
            Running
        }

        /// <summary>
        /// Returns whether the service is installed and whether it runs.
        /// </summary>
        public static ServiceCtlStatus GetServiceStatus()
        {
            switch (ServiceManager.GetStatus(RegistryCtlClass.GetServiceKey()))
            {
                case ServiceState.Running: return ServiceCtlStatus.Running;
                case ServiceState.Stopped: return ServiceCtlStatus.Stopped;
                default: return ServiceCtlStatus.NotInstalled;
            }
        }

        /// <summary>
        /// Installs (install true) or uninstalls the service. The path may be quoted and relative
        /// to the application folder.
        /// </summary>
        public static void InstallService(string exePath, bool install)
        {
            if (install)
                ServiceManager.Install(RegistryCtlClass.GetServiceKey(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exePath.Trim('"')));
            else
                ServiceManager.Uninstall(RegistryCtlClass.GetServiceKey());
        }

        /// <summary>
        /// Starts the installed service.
        /// </summary>
        public static void StartService()
        {
            ServiceManager.Start(RegistryCtlClass.GetServiceKey());
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        public static void StopService()
        {
            ServiceManager.Stop(RegistryCtlClass.GetServiceKey());
        }

        /// <summary>
        /// Sends a custom command (128 to 255) to the running service; nothing happens when it
        /// does not run.
        /// </summary>
        public static void SendCommand(int command)
        {
            ServiceManager.ExecuteCommand(RegistryCtlClass.GetServiceKey(), command);
        }
    }
}
