/*
 * Callbacks for each matching UDP reply and for elapsed milliseconds.
 */
namespace SearchAPI {
    public interface ISearchUDPListener {
        void receivedUDP(string ip, string value);

        void passedMilliSeconds(int millisec);
    }
}
