/*
 * Polls the client side every 1.5 seconds on its own thread and starts or cancels a SearchTask
 * based on the shared SearchData. While no search is running, it reads a new request and starts a
 * task when the range is valid and Cancel is false. While a search runs, it only reads the cancel
 * flag and stops the task when that flag is set. sdata.Running goes back to false when the task
 * calls complete, which lets the next request start.
 */
using System;
using System.Threading;

namespace SearchAPI {
    public class ThreadBuffer : BaseThread {
        private IService service;
        private ISearch searchIO;
        private IDevice deviceIO;
        private SearchTask searchTask;
        private SearchData sdata = new SearchData();
        bool running = true;

        public ThreadBuffer(IService service) {
            this.service = service;
            searchIO = service.getSearchIO();
            deviceIO = service.getDeviceIO();

            sdata.clear();
        }

        /// <summary>
        /// Clears the loop flag and waits 500 ms, though the loop may still be in its 1500 ms
        /// sleep.
        /// </summary>
        public void stopThread() {
            running = false;
            Thread.Sleep(500);
        }

        override public void run() {
            running = true;
            try {
                // Writes an idle, completed state once before polling begins.
                sdata.complete();
                searchIO.writeComplete(sdata);
            }
            catch (Exception) {
            }
            while (running) {
                try {
                    runOne();
                }
                catch (Exception) {
                }
                Thread.Sleep(1500);
            }
            DeviceBuffer.instance().clear();
        }

        private void runOne() {
            try {
                lock (sdata) {
                    if (sdata.Running) {
                        searchIO.readCancel(sdata);
                        if (sdata.Cancel) {
                            if (searchTask != null) {
                                searchTask.stopSearch();
                                searchTask = null;
                            }
                        }
                    }
                    else {
                        searchIO.readSearchData(sdata);

                        if (sdata.validIP() && !sdata.Cancel) {
                            sdata.Running = true;
                            searchTask = new SearchTask(service, sdata);
                            searchTask.start();
                        }
                    }
                }
            }
            catch (Exception e) {
                Console.WriteLine("ThreadBuffer : runOne() : getSearchMes exception=" + e.StackTrace);
            }
        }
    }
}
