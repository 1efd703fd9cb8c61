/*
 * Console start of the game server stand-in: `dotnet run --project stubs/GameServer -- --port N`
 * (default 8081). Prints its URL and answers until killed.
 */
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8081;
            int at = Array.IndexOf(args, "--port");
            if (at >= 0 && at + 1 < args.Length)
            {
                port = int.Parse(args[at + 1]);
            }
            Server server = new Server();
            port = server.Start(port);
            Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + port + "/ (set HTTP_PROXY to it)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
