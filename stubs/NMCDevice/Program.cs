// Runs the NMCDevice stand-in on each address given, such as 127.0.0.11 127.0.0.12 127.0.0.13.
using System;
using System.Threading;

namespace NMCDevice
{
    static class Program
    {
        static void Main(string[] args)
        {
            foreach (string address in args)
            {
                new NMCDevice(address).Start();
                Console.WriteLine("NMCDevice on " + address + " (UDP 2993, HTTP 80)");
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
