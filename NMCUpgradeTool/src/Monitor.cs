/*
 * Wires the background service to the form. start builds a ServiceImpl bound to the form, hands it
 * to a ThreadBuffer and starts that thread, and stop ends it. getService returns null until start
 * has run.
 */
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SearchAPI;

namespace NMCUpgradeTool
{
    public class Monitor
    {
        private Form1 form = null;
        private ThreadBuffer threadBuffer = null;
        private ServiceImpl service = null;

        public Monitor(Form1 form)
        {
            this.form = form;
        }

        public void start()
        {
            service = new ServiceImpl();
            service.setForm(form);
            threadBuffer = new ThreadBuffer(service);
            threadBuffer.start();
        }

        public void stop()
        {
            threadBuffer.stopThread();
        }

        public IService getService()
        {
            return service;
        }
    }
}
