// Stand-in for the course's web API, which cannot be had.
// Starts the server alone on 127.0.0.1 (port 3337, or the first argument) and waits until killed.
using System;
using System.Threading;

namespace StubServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 3337;
            using (ApiServer server = ApiServer.Start(port))
            {
                Console.WriteLine("Servidor da API (stand-in) em http://localhost:" + port + "/ (127.0.0.1)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
