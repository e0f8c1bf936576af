/*
 * Starts the service stand-ins on 127.0.0.1 and prints the address they listen on; each request
 * received is logged on the console. Arguments: the port (0 or none = a free one), then any number
 * of "--site URL" naming the sites the webmaster services list as the user's own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace BrameVel.ServiceStandIns
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            List<string> sites = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--site" && i + 1 < args.Length)
                    sites.Add(args[++i]);
                else if (!int.TryParse(args[i], NumberStyles.None, CultureInfo.InvariantCulture, out port))
                {
                    Console.Error.WriteLine("Usage: BrameVel.ServiceStandIns.exe [port] [--site URL]...");
                    return 2;
                }
            }

            using (StandInServer server = new StandInServer(port, sites))
            {
                server.Logged += line => Console.WriteLine(line);
                Console.WriteLine("Listening on " + server.Address);
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
