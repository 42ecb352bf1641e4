// Stands in for the Windows service control manager (installing, starting, stopping and sending commands to a service), which does not run under Mono.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.Win32;

namespace ServiceControlManager
{
    /// <summary>
    /// The state of a service as the stand-in reports it.
    /// </summary>
    public enum ServiceState
    {
        NotInstalled,
        Stopped,
        Running
    }

    /// <summary>
    /// Keeps a service under its registry key, as the service control manager does: the value
    /// ImagePath (the full path of the exe) marks it installed and Start holds its start type
    /// (2 automatic, 3 manual). A started service runs inside the calling process, because Mono's
    /// registry does not show one process's writes to another.
    /// </summary>
    public static class ServiceManager
    {
        /// <summary>
        /// The services started in this process, by the name of their registry key.
        /// </summary>
        private static Dictionary<string, ServiceBase> running = new Dictionary<string, ServiceBase>();

        /// <summary>
        /// Records the service as installed, with manual start.
        /// </summary>
        public static void Install(RegistryKey serviceKey, string imagePath)
        {
            serviceKey.SetValue("ImagePath", imagePath);
            serviceKey.SetValue("Start", 3, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Stops the service if it runs and deletes every value of its key.
        /// </summary>
        public static void Uninstall(RegistryKey serviceKey)
        {
            Stop(serviceKey);
            foreach (string name in serviceKey.GetValueNames())
                serviceKey.DeleteValue(name);
        }

        /// <summary>
        /// NotInstalled without ImagePath, Running once started in this process, otherwise Stopped.
        /// </summary>
        public static ServiceState GetStatus(RegistryKey serviceKey)
        {
            if (null == serviceKey.GetValue("ImagePath"))
                return ServiceState.NotInstalled;
            return running.ContainsKey(serviceKey.Name) ? ServiceState.Running : ServiceState.Stopped;
        }

        /// <summary>
        /// Loads the service's exe, creates its ServiceBase subclass and calls its OnStart.
        /// Does nothing unless the service is installed and stopped.
        /// </summary>
        public static void Start(RegistryKey serviceKey)
        {
            if (ServiceState.Stopped != GetStatus(serviceKey))
                return;

            Assembly assembly = Assembly.LoadFrom((string)serviceKey.GetValue("ImagePath"));
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsSubclassOf(typeof(ServiceBase)) && !type.IsAbstract)
                {
                    ServiceBase service = (ServiceBase)Activator.CreateInstance(type);
                    Call(service, "OnStart", new object[] { new string[0] });
                    running[serviceKey.Name] = service;
                    return;
                }
            }
        }

        /// <summary>
        /// Calls the running service's OnStop and forgets it.
        /// </summary>
        public static void Stop(RegistryKey serviceKey)
        {
            ServiceBase service;
            if (!running.TryGetValue(serviceKey.Name, out service))
                return;
            running.Remove(serviceKey.Name);
            Call(service, "OnStop");
        }

        /// <summary>
        /// Passes a custom command to the running service's OnCustomCommand; ignored when it does
        /// not run.
        /// </summary>
        public static void ExecuteCommand(RegistryKey serviceKey, int command)
        {
            ServiceBase service;
            if (running.TryGetValue(serviceKey.Name, out service))
                Call(service, "OnCustomCommand", command);
        }

        /// <summary>
        /// Calls one of the protected ServiceBase handlers; the service's override runs.
        /// </summary>
        private static void Call(ServiceBase service, string method, params object[] args)
        {
            typeof(ServiceBase).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
        }
    }
}
