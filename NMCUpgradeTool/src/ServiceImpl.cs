/*
 * Supplies the search library with one SearchImpl and one DeviceImpl per service; setForm passes
 * the main form on to the DeviceImpl for grid updates.
 */
using SearchAPI;

namespace NMCUpgradeTool
{
    public class ServiceImpl : IService
    {
        private ISearch search = new SearchImpl();

        private DeviceImpl device = new DeviceImpl();

        public ServiceImpl() { }

        override public ISearch getSearchIO() { return this.search; }

        override public IDevice getDeviceIO() { return this.device; }

        public void setForm(Form1 form)
        {
            device.setForm(form);
        }
    }
}
