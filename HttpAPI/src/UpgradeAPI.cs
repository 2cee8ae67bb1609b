using System;
using System.IO;
using System.Net;
using System.Text;

namespace HttpAPI
{
    /// <summary>
    /// The HTTP client of the device (port 80): GET /version gives the firmware version as text,
    /// and POST /upgrade takes the firmware file as its body.
    /// </summary>
    public static class UpgradeAPI
    {
        private const int VERSION_TIMEOUT = 3000;

        /// <summary>
        /// Callers retry in loops and test IsNullOrEmpty, so any failure gives "".
        /// </summary>
        public static string getVersion(string ip)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + ip + "/version");
                request.Timeout = VERSION_TIMEOUT;
                request.ReadWriteTimeout = VERSION_TIMEOUT;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd().Trim();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns when the device accepts the file; a refusal or a network error throws.
        /// </summary>
        public static void uploadFirmware(string ip, string account, string password, string fileName, string filePath)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + ip + "/upgrade?file=" + Uri.EscapeDataString(fileName));
            request.Method = "POST";
            request.ContentType = "application/octet-stream";
            request.Headers[HttpRequestHeader.Authorization] = "Basic " +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(account + ":" + password));
            byte[] data = File.ReadAllBytes(filePath);
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            request.GetResponse().Close();
        }
    }
}
