// A stand-in for Microsoft SQL Server (not the real product): the TCP listener and the in-process start API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>Starts the SQL Server stand-in inside the calling process.</summary>
    public static class StandIn
    {
        /// <summary>Loads the scripts into a new Engine and serves TDS on 127.0.0.1:port until disposed.</summary>
        public static IDisposable Start(int port, params string[] scriptPaths)
        {
            IEngine engine = new Engine();
            try { return Start(engine, port, scriptPaths); }
            catch (Exception) { (engine as IDisposable)?.Dispose(); throw; }
        }

        /// <summary>The same over a given engine; disposing the server disposes the engine too, where it is IDisposable.</summary>
        public static IDisposable Start(IEngine engine, int port, params string[] scriptPaths)
        {
            foreach (string path in scriptPaths ?? new string[0])
                engine.RunScript(File.ReadAllText(path, Encoding.UTF8));
            return new TdsServer(engine, port);
        }
    }

    /// <summary>Accepts clients on 127.0.0.1, one thread and one ISession each.</summary>
    sealed class TdsServer : IDisposable
    {
        public readonly IEngine Engine;
        readonly TcpListener listener;
        readonly Thread acceptThread;
        readonly List<TdsConnection> connections = new List<TdsConnection>();
        int nextSpid = 51;
        volatile bool stopped;

        public TdsServer(IEngine engine, int port)
        {
            Engine = engine;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "SqlServerStandIn accept" };
            acceptThread.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { if (stopped) return; Thread.Sleep(10); continue; }
                TdsConnection connection;
                lock (connections)
                {
                    if (stopped) { client.Close(); return; }
                    connection = new TdsConnection(this, client, nextSpid++);
                    connections.Add(connection);
                }
                new Thread(connection.Run) { IsBackground = true, Name = "SqlServerStandIn client" }.Start();
            }
        }

        public void Forget(TdsConnection connection)
        {
            lock (connections) connections.Remove(connection);
        }

        public void Dispose()
        {
            if (stopped) return;
            stopped = true;
            listener.Stop();
            lock (connections)
                foreach (TdsConnection c in connections) c.Close();
            acceptThread.Join(1000);
            if (Engine is IDisposable engine)
                engine.Dispose();
        }
    }
}
