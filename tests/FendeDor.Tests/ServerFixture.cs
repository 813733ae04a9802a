/*
 * Starts a local test server on a free loopback port, points the add-in's settings and Connector
 * singleton at it, and stops the server on dispose. Those settings are process-wide, so parallel
 * test runs are turned off for the whole assembly.
 */
using System;
using System.Net;
using System.Net.Sockets;
using FendeDor.Helpers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FendeDor.Tests
{
    /// <summary>A stand-in server of its own on a free loopback port, with the add-in set to use it.</summary>
    internal sealed class ServerFixture : IDisposable
    {
        public const string User = "mario", Password = "segreta";

        public CalmeRiaServer.Server Server { get; }

        public ServerFixture(bool encrypt = true, int version = 1000)
        {
            // Binding to port 0 makes the system pick a free port. The port is read, and the
            // listener is stopped so the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new CalmeRiaServer.Server("http://127.0.0.1:" + port + "/calmeria", User, Password, version, TestPaths.ServerFile(""));
            Server.Start();
            Properties.Settings.Default.EncryptRequest = encrypt;
            Settings.ServiceUrl = Server.ServiceUrl;
            Settings.UserName = User;
            Settings.Password = Password;
            // Clearing the active client drops any client built for an earlier fixture's server,
            // so later requests do not go to a stopped address.
            Connector.Instance.ActiveClient = null;
        }

        public void Dispose() => Server.Stop();
    }
}
