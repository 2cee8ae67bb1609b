/*
 * Walks an inclusive IPv4 range as dotted strings. The constructor parses both ends into four
 * octets. nextIP returns the current start address and then advances it, so the start array itself
 * serves as the cursor. Addresses are compared as a single number built from the octets in base
 * 256.
 */
using System;

namespace SearchAPI {
    public class RangeIPv4 : IRangeIP {
        private long[] startip = new long[4];
        private long[] endip = new long[4];

        public RangeIPv4(string startIP, string endIP) {
            string[] t1 = startIP.Split('.');
            string[] t2 = endIP.Split('.');
            for (int i = 0; i < 4; i++) {
                startip[i] = Int64.Parse(t1[i]);
                endip[i] = Int64.Parse(t2[i]);
            }
        }

        public string nextIP() {
            if (!haveNext()) {
                return null;
            }
            string s = string.Format("{0}.{1}.{2}.{3}", startip[0], startip[1], startip[2], startip[3]);
            addOne();
            return s;
        }

        public long getIpCount() {
            long count = (endip[0] - startip[0]) * 256 * 256 * 256 +
                (endip[1] - startip[1]) * 256 * 256 +
                (endip[2] - startip[2]) * 256 +
                (endip[3] - startip[3]) + 1;
            if (count < 0) {
                count = 0;
            }
            return count;
        }

        private long getLong(long[] ip) {
            long s = ip[0] * 256 * 256 * 256 + ip[1] * 256 * 256 + ip[2] * 256 + ip[3];
            return s;
        }

        private bool haveNext() {
            return (getLong(startip) <= getLong(endip));
        }

        /// <summary>
        /// Carries from the last octet upward, so x.y.1.255 becomes x.y.2.0 and x.255.255.255
        /// becomes (x+1).0.0.0.
        /// </summary>
        private void addOne() {
            startip[3]++;
            if (startip[3] > 255) {
                startip[3] = 0;
                startip[2]++;
                if (startip[2] > 255) {
                    startip[2] = 0;
                    startip[1]++;
                    if (startip[1] > 255) {
                        startip[1] = 0;
                        startip[0]++;
                    }
                }
            }
        }
    }
}
