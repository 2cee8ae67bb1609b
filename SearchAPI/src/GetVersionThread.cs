/*
 * Queues IPs and, on its own thread, asks each one for a version, storing the result on the device
 * DeviceBuffer holds for that IP. run checks the queue every 200 ms and handles only the head
 * entry per pass. It removes that entry after the tries, so getIpCount still counts an IP until
 * its lookup is done. stopThread clears the flag the loop tests.
 */
using System;
using System.Threading;
using System.Collections;
using System.Runtime.CompilerServices;

namespace SearchAPI {
    class GetVersionThread : BaseThread {
        private ArrayList ipList = new ArrayList();
        private bool running;

        public GetVersionThread() {
        }

        public void AddDevice(string ip) {
            lock (ipList) {
                ipList.Add(ip);
            }
        }

        public int getIpCount() {
            return ipList.Count;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void stopThread() {
            running = false;
        }

        override public void run() {
            running = true;
            while (running) {
                if (ipList.Count > 0) {
                    string ip;
                    lock (ipList) {
                        ip = ipList[0].ToString();
                    }
                    // Two tries at most; any non-empty reply ends them, whether or not the device
                    // is still buffered.
                    for (int i = 0; i < 2; i++) {
                        string ver = HttpAPI.UpgradeAPI.getVersion(ip);
                        if (!string.IsNullOrEmpty(ver)) {
                            Device device = DeviceBuffer.instance().getDevice(ip);
                            if (device == null) {
                                break;
                            }
                            device.Version = ver;
                            break;
                        }
                    }

                    lock (ipList) {
                        ipList.RemoveAt(0);
                    }
                }
                Thread.Sleep(200);
            }
        }
    }
}
