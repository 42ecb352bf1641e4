// Stand-in for the stack library's cache of what a system read from its device: the device's lists
// (AmtDevice.Items) as they were at the first read after a Clear.
using System;
using System.Collections.Generic;

namespace ManageabilityStack
{
    public class AmtDeviceCache
    {
        private AmtSystem system;
        private Dictionary<string, Array> cache = new Dictionary<string, Array>();

        public AmtDeviceCache(AmtSystem system)
        {
            this.system = system;
        }

        /// <summary>
        /// The connected device; throws while disconnected.
        /// </summary>
        public AmtDevice Device { get { return system.ConnectedDevice; } }

        public T[] Get<T>(string group, string name) where T : new()
        {
            lock (cache)
            {
                Array a;
                if (!cache.TryGetValue(group + "/" + name, out a))
                {
                    List<T> items = Device.Items<T>(group, name);
                    lock (items) cache[group + "/" + name] = a = items.ToArray();
                }
                return (T[])a;
            }
        }

        public void Clear()
        {
            lock (cache) cache.Clear();
        }
    }
}
