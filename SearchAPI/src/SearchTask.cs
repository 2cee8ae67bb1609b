/*
 * Runs one IP-range search on its own thread and reports progress into a shared SearchData.
 * runSearchImp clears DeviceBuffer and sends requests through a SearchUDP. It then waits through
 * fixed delays while the nested UDPListener turns replies into new devices and queues them on a
 * GetVersionThread. Progress comes from a Counter over the total expected milliseconds, fed by
 * each wait and by SearchUDP's time callbacks. Whether the search returns or throws, run then
 * marks sdata complete and writes it out under the sdata lock.
 */
using System;
using System.Collections;
using System.Threading;
using Common;

namespace SearchAPI {
    public class SearchTask : BaseThread {
        private const int TRY_OPEN_PORT_NUM = 10;

        //UDP延时
        private const long RECEIVE_DELAY = 10000;

        //每次UDP搜索的时间统计间隔
        private const long ONE_DELAY = 200;

        //重发SNMP的延时
        private const long RESEND_SNMP_DELAY = 50;

        //UDP的延时
        private const long UDP_DELAY = 4000;

        //实时增加服务接收
        private const long ADD_REAL_DELAY = 3000;

        private IService service;
        private SearchData sdata;
        private Counter counter;

        private ArrayList registeredIps = new ArrayList();
        private SearchUDP searchUDP;

        private GetVersionThread getVersionThread;

        /// <summary>
        /// Set by stopSearch from another thread; the waits check it to skip the remaining delays
        /// and the device update.
        /// </summary>
        private bool stopByClient;

        public SearchTask(IService service, SearchData sdata) {
            this.service = service;
            this.sdata = sdata;
        }

        public void stopSearch() {
            stopByClient = true;
            if (searchUDP != null) {
                searchUDP.close();
            }

            if (getVersionThread != null) {
                getVersionThread.stopThread();
            }
        }

        override public void run() {
            try {
                runSearchImp();
            }
            catch (Exception) {
            }

            // Reached whether runSearchImp returned or threw, so completion is written in both
            // cases.
            lock (sdata) {
                sdata.complete();
                try {
                    service.getSearchIO().writeComplete(sdata);
                }
                catch (Exception e) {
                    Console.WriteLine("SearchTask : run() : exception=" + e.Message);
                }
            }
        }

        private void runSearchImp() {
            if (!sdata.validIP())
                return;

            try {
                DeviceBuffer.instance().clear();
                IRangeIP ips = new RangeIPv4(sdata.StartIP, sdata.EndIP);
                searchUDP = new SearchUDP(ips);
                getVersionThread = new GetVersionThread();
                getVersionThread.start();
                // Progress total is 10000 + send time + 4000 + 3000 ms; for 11 IPs the send time
                // is 2500 + 55, giving 19555 ms in all.
                long counterTm = RECEIVE_DELAY;
                counterTm += searchUDP.getSendMilliSeconds();
                counterTm += UDP_DELAY;
                counterTm += ADD_REAL_DELAY;
                counter = new Counter(counterTm);
                UDPListener listener = new UDPListener();
                listener.setSearchTask(this);
                // The listener must be attached before sending, because connect already reports
                // 2000 ms through it.
                searchUDP.addSearchUDPListener(listener);
                // The socket stays open, and the receiver listening, through the waits below.
                processUDP(searchUDP);
            }
            catch (Exception e) {
                Console.WriteLine("SearchTask : runSearch() : exception=" + e.Message);
            }

            // Fixed wait for replies after sending, in 10 one-second steps.
            int seconds = (int)(RECEIVE_DELAY / 1000);
            // Each step adds 1000 ms to the counter, 10000 ms in all unless stopped.
            for (int i = 0; i < seconds; i++) {
                if (stopByClient) {
                    break;
                }
                Thread.Sleep(1000);
                updateProgressBar(1000);
            }

            if (!stopByClient) {
                //延时UDP_DELAY
                Thread.Sleep((int)UDP_DELAY);
                updateProgressBar(UDP_DELAY);
            }
            // Ends the receiver loop, so replies that arrive after this no longer become devices.
            searchUDP.close();

            //最多等待30秒
            for (int i = 0; i < 30; i++) {
                // Waits for queued version lookups to drain, checking once a second.
                if (getVersionThread.getIpCount() == 0) {
                    break;
                }
                Thread.Sleep(1000);
            }

            getVersionThread.stopThread();

            // The device list is handed over only when the client has not stopped the search.
            if (!stopByClient) {
                //update Devices
                service.getDeviceIO().updateDevices(DeviceBuffer.instance());

                // The last 3000 ms of the progress total are spent here, after the update.
                int addSeconds = (int)ADD_REAL_DELAY / 1000;
                for (int i = 0; i < addSeconds; i++) {
                    Thread.Sleep(1000);
                    updateProgressBar(1000);
                }
            }
        }

        /// <summary>
        /// Adds elapsed milliseconds to the counter and publishes the percent under the sdata lock.
        /// For example, 1000 ms of a 19555 ms total gives 100000 / 19555, truncated to 5%.
        /// </summary>
        private void updateProgressBar(long milliSec) {
            lock (sdata) {
                counter.add(milliSec);
                sdata.IpPercent = counter.getPercent();

                try {
                    service.getSearchIO().writeSendMes(sdata);
                }
                catch (Exception) {
                }
            }
        }

        private void updateSendMes() {
            sdata.IpNum = sdata.IpNum + 1;
            sdata.IpPercent = counter.getPercent();
            try {
                service.getSearchIO().writeSendMes(sdata);
            }
            catch (Exception e) {
                Console.WriteLine("SearchTask : updateSendMes() : exception=" + e.Message);
            }
        }

        /// <summary>
        /// Called on the receiver thread for each new IP; it counts the device and writes the count
        /// out under the sdata lock.
        /// </summary>
        private void updateReceiveMes() {
            lock (sdata) {
                sdata.DeviceNum++;
                try {
                    service.getSearchIO().writeReceiveMes(sdata);
                }
                catch (Exception e) {
                    Console.WriteLine("SearchTask : updateReceiveMes() : exception=" + e.Message);
                }
            }
        }

        /// <summary>
        /// Blocks until every request is sent or sending stops; errors are logged and returned as
        /// false.
        /// </summary>
        private bool processUDP(SearchUDP searchUDP) {
            try {
                searchUDP.connectAndSendPDU();
                return true;
            }
            catch (Exception e) {
                Console.WriteLine("SearchTask : processUDP() : exception=" + e.Message);
            }
            return false;
        }

        private void getVersion(string ip) {
            getVersionThread.AddDevice(ip);
        }

        /// <summary>
        /// Its callbacks run on SearchUDP's threads, and setSearchTask must be called before any
        /// callback arrives.
        /// </summary>
        class UDPListener : ISearchUDPListener {
            private SearchTask searchTask;

            public void receivedUDP(string ip, string value) {
                Device device = DeviceBuffer.instance().getDevice(ip);
                string macAddr = SearchUDP.getMacaddr(value);

                // Only the first reply from an IP creates a device, counts it and queues a version
                // lookup; later replies just refresh the MAC address.
                if (device == null) {
                    Device addDev = new Device();
                    addDev.Ip = ip;
                    addDev.MacAddr = macAddr;
                    addDev.Account = "root";
                    addDev.Password = "password";

                    DeviceBuffer.instance().addDevice(addDev);
                    searchTask.updateReceiveMes();
                    searchTask.getVersion(ip);
                }
                else {
                    device.MacAddr = macAddr;
                }
            }

            public void setSearchTask(SearchTask searchTask) {
                this.searchTask = searchTask;
            }

            /// <summary>
            /// Time that SearchUDP reports while connecting and sending feeds the same progress
            /// counter.
            /// </summary>
            public void passedMilliSeconds(int millisec) {
                searchTask.updateProgressBar(millisec);
            }
        }
    }
}
