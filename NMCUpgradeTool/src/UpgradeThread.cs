/*
 * Upgrades one device. It uploads the firmware file with the row's address and credentials, then
 * waits for the device to come back and reads its new version into the row. The running flag,
 * which UpgradeTask polls, stays true until the upload has failed or the version loop has ended.
 * Results reach the grid through form.UpdateVersion and form.UpdateInformation.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using HttpAPI;
using SearchAPI;

namespace NMCUpgradeTool
{
    class UpgradeThread : BaseThread
    {
        private Form1 form = null;
        private Row dev = null;
        private string fileName = null;
        private string filePath = null;
        private bool running = true;

        public UpgradeThread(Row dev, Form1 form, string fileName, string filePath)
        {
            this.dev = dev;
            this.form = form;
            this.fileName = fileName;
            this.filePath = filePath;

            // Turns off the Expect: 100-continue handshake for the whole process, so HTTP request
            // bodies are sent without waiting for a 100 response.
            System.Net.ServicePointManager.Expect100Continue = false;
        }

        public override void run()
        {
            bool success = false;
            try
            {
                UpgradeAPI.uploadFirmware(dev.IPAddress, dev.Account, dev.Password, fileName, filePath);
                success = true;
            }
            catch (Exception e)
            {
                // An exception whose message contains "timed out" counts as a successful upload;
                // any other error ends the thread and writes the message to the row.
                if (e.Message.Contains("timed out"))
                {
                    success = true;
                }
                else
                {
                    running = false;
                    form.UpdateInformation(dev, e.Message);
                }
            }

            if (success)
            {
                // Waits two minutes, then tries getVersion up to 30 times six seconds apart, about
                // three more minutes; a null or empty result means the device has not answered
                // yet.
                Thread.Sleep(120000);
                string version = "";
                for (int i = 0; i < 30; i++)
                {
                    version = UpgradeAPI.getVersion(dev.IPAddress);
                    if (!string.IsNullOrEmpty(version))
                    {
                        break;
                    }
                    Thread.Sleep(6000);
                }
                // Cleared only after the version loop, so UpgradeTask counts this device as done
                // once its outcome is known.
                running = false;
                if (!string.IsNullOrEmpty(version))
                {
                    form.UpdateVersion(dev, version);
                    form.UpdateInformation(dev, "");
                }
                else
                {
                    // No version came back within the retries; the row tells the user to refresh
                    // it later.
                    form.UpdateInformation(dev, "Please refresh version after reboot.");
                }
            }
        }

        public bool getRunning()
        {
            return this.running;
        }
    }
}
