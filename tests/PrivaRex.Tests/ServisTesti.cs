using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using EDMStub;
using PrivaRex;
using Xunit;

// The service address and the Parameters are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrivaRex.Tests
{
    /// <summary>
    /// Starts the stand-in with its own data on a free port for each test, points the service
    /// clients at it and logs in with its account, in the Turkish culture the users run.
    /// </summary>
    public abstract class ServisTesti : IDisposable
    {
        protected readonly Servis Servis;

        protected ServisTesti()
        {
            CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            var bosPort = new TcpListener(IPAddress.Loopback, 0);
            bosPort.Start();
            int port = ((IPEndPoint)bosPort.LocalEndpoint).Port;
            bosPort.Stop();
            Servis = new Servis(port, Path.Combine(AppContext.BaseDirectory, "veri.xml"));
            Environment.SetEnvironmentVariable("PRIVAREX_EDM_URL", $"http://localhost:{port}/");
            SFatura.Parameters.UserName = SIrsaliye.Parameters.UserName = "demo.user";
            SFatura.Parameters.Password = SIrsaliye.Parameters.Password = "Demo.2026";
        }

        public void Dispose() => Servis.Dispose();
    }
}
