// Stand-in for the CalmeRia server (not the real PHP scripts): starts CalmeRiaServer on loopback.
using System;
using System.Threading;

namespace CalmeRiaServer
{
    /// <summary>
    /// Without three arguments returns 2; else starts Server, version 1000 by default, and blocks
    /// forever.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("uso: mono CalmeRiaServer.exe <ServiceUrl, es. http://127.0.0.1:8089/calmeria> <utente> <password> [versione offerta, es. 1001]");
                return 2;
            }
            int version = args.Length > 3 ? int.Parse(args[3]) : 1000;
            var server = new Server(args[0], args[1], args[2], version);
            server.Start();
            Console.WriteLine("CalmeRia stand-in server on " + server.ServiceUrl + " (user " + args[1] + ", version " + version + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
