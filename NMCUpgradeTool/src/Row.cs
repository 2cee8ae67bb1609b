/*
 * Plain data holder for one device row in the upgrade grid: selection flag, address, MAC, version,
 * login account and password, and a status message. UpgradeThread reads the address and
 * credentials from it.
 */
using System;

namespace NMCUpgradeTool
{
    public class Row
    {
        public bool Selected
        {
            get;
            set;
        }

        public string IPAddress
        {
            get;
            set; 
        }

        public string MacAddress
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public string Account
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string Information
        {
            get;
            set;
        }
    }
}
