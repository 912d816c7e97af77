// Stand-in for the game's servers: the console entry point. Starts StubServer on 127.0.0.1 and waits.
// Arguments: --tcp PORT --http PORT --data DIR [--res-version N] [--code-version N] (port 0 = a free port).
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int tcp = 47100, http = 47180;
            string data = "data";
            int? res = null, code = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--tcp": tcp = int.Parse(args[i + 1]); break;
                    case "--http": http = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--res-version": res = int.Parse(args[i + 1]); break;
                    case "--code-version": code = int.Parse(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: Server --tcp PORT --http PORT --data DIR [--res-version N] [--code-version N]");
                        return 2;
                }
            }
            StubServer server = new StubServer(res, code);
            server.Log = Console.WriteLine;
            server.Start(tcp, http, data);
            Console.WriteLine("server stand-in: tcp 127.0.0.1:" + server.TcpPort + ", http http://127.0.0.1:" + server.HttpPort + "/ (Ctrl+C stops)");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
