/*
 * Supplies the search I/O and device I/O objects the workers use.
 */
namespace SearchAPI {
    public abstract class IService {
        public abstract ISearch getSearchIO();
        public abstract IDevice getDeviceIO();
    }
}
