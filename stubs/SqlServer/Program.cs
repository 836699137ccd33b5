// A stand-in for Microsoft SQL Server (not the real product): the console entry point.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        /// <summary>dotnet run --project stubs/SqlServer -- &lt;port&gt; &lt;script&gt;...: serves until Ctrl+C or SIGTERM.</summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SqlServer <port> [script.sql ...]");
                return 2;
            }
            ManualResetEventSlim stop = new ManualResetEventSlim();
            Action<PosixSignalContext> onSignal = context => { context.Cancel = true; stop.Set(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, onSignal))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, onSignal))
            {
                IDisposable server;
                try { server = StandIn.Start(port, args.Skip(1).ToArray()); }
                catch (Exception e)
                {
                    Console.Error.WriteLine("SQL Server stand-in failed to start: " + e.Message);
                    return 1;
                }
                using (server)
                {
                    Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + ((TdsServer)server).Port + " (stop with Ctrl+C)");
                    stop.Wait();
                }
            }
            return 0;
        }
    }
}
