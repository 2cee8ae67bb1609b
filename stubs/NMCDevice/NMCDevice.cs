// Stand-in for the network card that NMCUpgradeTool finds and upgrades, on one address of this
// machine: it answers the UDP search on port 2993 and the HTTP version and firmware upload on port 80.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NMCDevice
{
    public class NMCDevice
    {
        private const int UDP_PORT = 2993;
        private const string ACCOUNT = "root";
        private const string PASSWORD = "password";

        private readonly IPAddress ip;
        private readonly string macAddress;
        private string version = "1.0.0";
        private UdpClient udp;
        private HttpListener http;

        public NMCDevice(string address)
        {
            ip = IPAddress.Parse(address);
            byte[] b = ip.GetAddressBytes();
            macAddress = string.Format("02:00:{0:X2}:{1:X2}:{2:X2}:{3:X2}", b[0], b[1], b[2], b[3]);
        }

        public void Start()
        {
            udp = new UdpClient(new IPEndPoint(ip, UDP_PORT));
            http = new HttpListener();
            http.Prefixes.Add("http://" + ip + ":80/");
            http.Start();
            new Thread(AnswerScans) { IsBackground = true }.Start();
            new Thread(AnswerHttp) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            udp.Close();
            http.Close();
        }

        private void AnswerScans()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    string request = Encoding.ASCII.GetString(udp.Receive(ref from));
                    if (request.Contains("<SCAN_REQUEST/>"))
                    {
                        byte[] reply = Encoding.ASCII.GetBytes("<SCAN_RESPONSE macAddress=\"" + macAddress + "\"/>");
                        udp.Send(reply, reply.Length, from);
                    }
                }
            }
            catch (Exception)
            {
                // closed by Stop
            }
        }

        private void AnswerHttp()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = http.GetContext();
                    try
                    {
                        Answer(context.Request, context.Response);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("NMCDevice " + ip + ": " + e.Message);
                    }
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // closed by Stop
            }
        }

        /// <summary>
        /// GET /version gives the version; POST /upgrade with the account's Basic credentials takes
        /// the file's first line as the new version.
        /// </summary>
        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string body = "";
            if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/version")
            {
                body = version;
            }
            else if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/upgrade")
            {
                string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ACCOUNT + ":" + PASSWORD));
                if (request.Headers["Authorization"] != expected)
                {
                    response.StatusCode = 401;
                    return;
                }
                using (StreamReader reader = new StreamReader(request.InputStream))
                {
                    version = reader.ReadLine().Trim();
                }
            }
            else
            {
                response.StatusCode = 404;
                return;
            }
            byte[] data = Encoding.UTF8.GetBytes(body);
            response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
