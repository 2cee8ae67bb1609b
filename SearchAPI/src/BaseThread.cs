/*
 * Subclasses supply run; start creates one Thread for it on the first call, then starts it.
 */
using System.Threading;

namespace SearchAPI {
    public abstract class BaseThread {
        private Thread thread;

        public abstract void run();

        public void start() {
            if (thread == null) {
                thread = new Thread(run);
            }
            thread.Start();
        }
    }
}
