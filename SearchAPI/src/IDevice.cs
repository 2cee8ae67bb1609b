/*
 * Receiver of search results, as a whole buffer or single devices.
 */
namespace SearchAPI {
    public interface IDevice {
        void updateDevices(DeviceBuffer deviceBuf);

        void addDevice(Device device);
    }
}
