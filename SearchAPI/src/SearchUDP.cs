/*
 * Sends a scan request over UDP to one IP or to every IP of a range, and hands matching replies to
 * a listener. connectAndSendPDU first binds a socket on the local IPv4 address and starts the
 * nested Receiver thread, which reads replies while the running flag holds. close clears that flag
 * and drops the socket, which ends both sending and receiving. Elapsed time goes to the listener
 * through passedMilliSeconds, and getSendMilliSeconds predicts that time for a progress total.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Common;

namespace SearchAPI {
    public class SearchUDP {
        const string STRING_SEND = "<SCAN_REQUEST/>";
        const string STRING_NMC = "<SCAN";
        const string STRING_MACADDR = "macAddress";
        const int UDP_PORT_NMC = 2993;

        const int recBufLen = 256;

        private Socket socket;
        private bool running;

        private int localPort = 3469;
        private IRangeIP remoteIps;
        private string remoteIp;
        private byte[] recBuf = new byte[recBufLen];

        private ISearchUDPListener listener;
        private Receiver receiver;

        public SearchUDP(IRangeIP ips) {
            remoteIps = ips;
        }

        public SearchUDP(string ip) {
            remoteIp = ip;
        }

        public void addSearchUDPListener(ISearchUDPListener l) {
            listener = l;
        }

        public void removeSearchUDPListener(ISearchUDPListener l) {
            listener = null;
        }

        /// <summary>
        /// Returns at once if already running; otherwise it makes up to three attempts, each
        /// closing any old socket first.
        /// </summary>
        private bool connect() {
            if (running) {
                return true;
            }

            for (int i = 0; i < 3; i++) {
                try {
                    close();

                    IPAddress ip = NetTool.getLocalIPv4Address();

                    // The shift accumulates and stays on the object, so the attempts bind 3469,
                    // then 3476, then 3490.
                    localPort += i * 7;
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // Set before Bind so the Receiver, started next, sees it true; a failed
                    // attempt closes the socket and clears it again.
                    running = true;
                    IPEndPoint ep = new IPEndPoint(ip, localPort);
                    socket.Bind(ep);

                    receiver = new Receiver(this);
                    receiver.start();

                    passedMilliSeconds(2000);
                    return true;
                }
                catch (Exception) {
                    close();
                    continue;
                }
            }
            return false;
        }

        public void connectAndSendPDU() {
            byte[] buf = System.Text.Encoding.ASCII.GetBytes(STRING_SEND);

            try {
                connect();
                if (remoteIp != null) {
                    sendIp(remoteIp, buf);
                }
                else if (remoteIps != null) {
                    // Every 20 addresses it sleeps 100 ms and reports those 100 ms, pacing the
                    // sends; a close from another thread clears running and ends the loop early.
                    int i = 0;
                    string ip;
                    while ((ip = remoteIps.nextIP()) != null) {
                        sendIp(ip, buf);
                        i++;
                        if ((i % 20) == 0) {
                            Thread.Sleep(100);
                        }
                        if ((i % 20) == 0) {
                            passedMilliSeconds(100);
                        }
                        if (!running) {
                            return;
                        }
                    }
                }
            }
            catch (Exception ee) {
                Console.WriteLine("connectAndSendPDU error: {0} ", ee.Message);
            }
            // Waits 2500 ms for replies after sending, matching the 2500 ms base in
            // getSendMilliSeconds.
            if (running) {
                Thread.Sleep(2500);
                passedMilliSeconds(2500);
            }
        }

        /// <summary>
        /// Any parse or send error is swallowed, so one bad address does not stop the rest of the
        /// range.
        /// </summary>
        private void sendIp(string ip, byte[] buf) {
            try {
                IPEndPoint toAddr = new IPEndPoint(IPAddress.Parse(ip), UDP_PORT_NMC);
                socket.SendTo(buf, buf.Length, SocketFlags.None, toAddr);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Locks this object so the search and stop paths cannot close one socket twice; a second
        /// call finds socket null and does nothing.
        /// </summary>
        public void close() {
            lock(this) {
                if (socket != null) {
                    try {
                        running = false;
                        socket.Close();
                    }
                    catch (Exception) {
                    }
                    finally {
                        socket = null;
                    }
                }
            }
        }

        private void passedMilliSeconds(int millisec) {
            if (listener != null) {
                listener.passedMilliSeconds(millisec);
            }
        }

        /// <summary>
        /// 2500 ms plus 5 ms per remaining address; for example, 11 addresses give 2555 ms.
        /// </summary>
        public long getSendMilliSeconds() {
            long ms = 2500;
            if (remoteIps != null) {
                ms += remoteIps.getIpCount() * 5;
            }
            return ms;
        }

        /// <summary>
        /// Takes the text that starts two characters past the key's end and runs up to the next
        /// double quote, so macAddress="00:11" yields 00:11. It returns empty if the key is missing
        /// or sits at index 0, or if no non-empty quoted value follows.
        /// </summary>
        public static string getMacaddr(string value) {
            string s = "";
            if (value == null) {
                return s;
            }
            int index = value.IndexOf(STRING_MACADDR);
            if (index <= 0) {
                return s;
            }
            index += STRING_MACADDR.Length;
            index += 2;
            string ss = value.Substring(index);
            int n = ss.IndexOf("\"");
            if (n <= 0) {
                return s;
            }
            s = ss.Substring(0, n);
            return s;
        }

        /// <summary>
        /// Loops on the bound socket until running goes false; ReceiveFrom blocks, so closing the
        /// socket is what makes it return and lets the loop see the flag.
        /// </summary>
        class Receiver : BaseThread {
            private SearchUDP searchUDP;

            public Receiver(SearchUDP searchUDP) {
                this.searchUDP = searchUDP;
            }

            override public void run() {
                IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
                EndPoint tep = ep;
                while (searchUDP.running) {
                    try {
                        int retLen = searchUDP.socket.ReceiveFrom(searchUDP.recBuf, ref tep);
                        string ip = StrTool.subStartString(tep.ToString(), ':');
                        string ss = System.Text.Encoding.ASCII.GetString(searchUDP.recBuf, 0, retLen);
                        // Only replies containing both markers reach the listener, so unrelated
                        // datagrams are dropped.
                        if ((ss.Length > 0) && ss.Contains(STRING_NMC) && ss.Contains(STRING_MACADDR) && (searchUDP.listener != null)) {
                            searchUDP.listener.receivedUDP(ip, ss);
                        }
                    }
                    catch (Exception e) {
                        Console.WriteLine("Receiver error: " + e.Message);
                    }
                }
            }
        }
    }
}
