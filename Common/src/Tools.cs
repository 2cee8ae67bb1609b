/*
 * Static helpers that pick the host's first IPv4 address, check whether text parses as an IP
 * address, and split strings.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Common
{
    public class NetTool
    {
        public static IPAddress getLocalIPv4Address()
        {
            IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
            // The first IPv4 entry in DNS resolution order wins, and null comes back if the host
            // resolves to none.
            foreach (IPAddress address in addresses)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address;
                }
            }
            return null;
        }

        public static bool validIP(string ip)
        {
            System.Net.IPAddress address;
            // This accepts both IPv4 and IPv6 notation.
            return System.Net.IPAddress.TryParse(ip, out address);
        }

    }

    public class StrTool
    {
        public static string subStartString(string src, char end)
        {
            String[] v = src.Split(end);
            if (v.Length > 0)
            {
                // This is the text before the first separator, or the whole string if the
                // separator is absent.
                return v[0];
            }
            return null;
        }

        public static string[] subStrings(string src, string[] seps)
        {
            // Adjacent separators produce no empty entries.
            return src.Split(seps, StringSplitOptions.RemoveEmptyEntries);
        }
    }

}
