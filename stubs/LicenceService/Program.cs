// A stand-in for the licence web service: runs LicenceServer until the process is ended.
// Usage: LicenceService.exe [port]; then point the program at it with http_proxy=http://127.0.0.1:<port>.
using System;
using System.Threading;

namespace LicenceService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            LicenceServer server = new LicenceServer();
            server.Log = Console.Out;
            server.Start(args.Length > 0 ? Int32.Parse(args[0]) : 0);
            Console.WriteLine("Licence service stand-in on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
