// Stand-in for the office device (a multifunction printer): not the device itself, a plain
// program that answers the inner layer's SOAP requests from a state file on this machine.
using System;
using System.IO;

namespace DeviceStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string statePath = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "state.xml");
            using (DeviceServer server = new DeviceServer(statePath))
            {
                server.Start();
                Console.WriteLine("Device stand-in ready: description on port 80, SOAP on 50001 (HTTP) and 50003 (HTTPS).");
                server.WaitForShutdown();
            }
        }
    }
}
