// STAND-IN program: serves the Filr REST API, the meeting APIs and their sign-in services from
// memory on 127.0.0.1 (see StandInServer.cs).  Usage: ServiceStandIns <port>
using System;
using System.Threading;

namespace ServiceStandIns
{
    class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: ServiceStandIns <port>");
                return 2;
            }
            StandInServer server = new StandInServer(port);
            server.Start();
            Console.WriteLine("stand-in services on " + server.BaseUrl + " (Filr REST under /rest)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
