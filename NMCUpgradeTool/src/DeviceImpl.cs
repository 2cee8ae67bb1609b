/*
 * Receives device lists from the search library through IDevice and pushes each device into the
 * main form's grid. It uses the device's position in DataBuffer.deviceKeys, looked up by IP, as
 * the row index. setForm must run before updateDevices.
 */
using SearchAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NMCUpgradeTool
{
    public class DeviceImpl : IDevice
    {
        private Form1 form = null;

        public void setForm(Form1 form)
        {
            this.form = form;
        }

        public void updateDevices(DeviceBuffer deviceBuf)
        {
            Dictionary<string, Device>.ValueCollection values = deviceBuf.getDevices();
            ArrayList keys = DataBuffer.deviceKeys;
            Console.WriteLine("size=" + deviceBuf.size());
            foreach (Device dev in values)
            {
                // IndexOf returns -1 for an IP missing from deviceKeys, and that -1 is passed on
                // unchanged.
                int idx = keys.IndexOf(dev.Ip);
                form.UpdateDataGrid(idx, dev);
                Console.WriteLine("after form.UpdateDataGrid");
            }
        }

        public void addDevice(Device device) { }
    }
}
