/*
 * Keeps found devices in one shared dictionary keyed by IP address, reached only through
 * instance() because the constructor is private. getDevice returns null for an unknown IP, and
 * addDevice uses that to keep only the first device stored for each IP.
 */
using System.Collections.Generic;

namespace SearchAPI {
    public class DeviceBuffer {
        private static DeviceBuffer device = new DeviceBuffer();

        private Dictionary<string, Device> devices = new Dictionary<string, Device>();

        private DeviceBuffer() {
        }

        public static DeviceBuffer instance() {
            return device;
        }

        public Device getDevice(string ip) {
            Device dev;
            devices.TryGetValue(ip, out dev);
            return dev;
        }

        public void addDevice(Device device) {
            string ip = device.Ip;
            if (getDevice(ip) == null) {
                devices.Add(ip, device);
            }
        }

        public int size() {
            return devices.Count;
        }

        public void clear() {
            devices.Clear();
        }

        /// <summary>
        /// Live view of the dictionary, so later adds or a clear show through it.
        /// </summary>
        public Dictionary<string, Device>.ValueCollection getDevices() {
            return devices.Values;
        }

        public Dictionary<string, Device>.KeyCollection getIps() {
            return devices.Keys;
        }
    }
}
