// Starts the replacement for the update, config and activation servers (ReplacementServer) on
// 127.0.0.1: Server <port> [dataDir]. The activation route always refuses.
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: Server <port> [dataDir]");
                return 2;
            }
            string dataDir = args.Length > 1 ? args[1] : AppContext.BaseDirectory;

            using (ReplacementServer server = new ReplacementServer(port, dataDir))
            {
                server.Start();
                Console.WriteLine("listening on http://127.0.0.1:" + port + "/ (data: " + dataDir + ")");
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
