/*
 * Runs ServiceProxyFactory proxies against a real WCF service hosted in-process over
 * BasicHttpBinding on the loopback address. Each test picks a free port, opens a ServiceHost for
 * ProxyTestService there and disposes it when the using block ends; the proxy is created once the
 * host is open and calls through Return or Use. The tests cover returned results, faults reported
 * to both an error handler and ErrorOccurred, a port with no listener, changes made through
 * Configure, and client endpoints read from App.config.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Jalbeno.Framework.ServiceProxy;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    [ServiceContract]
    public interface IProxyTestService
    {
        [OperationContract]
        int Add(int a, int b);

        [OperationContract]
        void Fail();
    }

    public class ServiceProxyTests
    {
        public class ProxyTestService : IProxyTestService
        {
            public int Add(int a, int b) => a + b;
            /// <summary>
            /// The fault travels back to the client, where the proxy hands it on as a
            /// FaultException.
            /// </summary>
            public void Fail() => throw new FaultException("kaputt");
        }

        // The client endpoints in App.config point to this port.
        private const int ConfigPort = 58731;

        /// <summary>
        /// Port 0 lets the operating system assign a free port, which is read and then released for
        /// the host to bind.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static EndpointAddress Address(int port, string path = "test") => new EndpointAddress($"http://127.0.0.1:{port}/{path}");

        /// <summary>
        /// The path defaults to test, as in Address, so a proxy from Create reaches this host on
        /// the same port; Open must complete before any call.
        /// </summary>
        private static ServiceHost Host(int port, string path = "test")
        {
            var host = new ServiceHost(typeof(ProxyTestService));
            host.AddServiceEndpoint(typeof(IProxyTestService), new BasicHttpBinding(), Address(port, path).Uri);
            host.Open();
            return host;
        }

        private static IServiceProxyWrapper<IProxyTestService> Create(int port) =>
            ServiceProxyFactory.Create<IProxyTestService>(new BasicHttpBinding(), Address(port));

        [Fact]
        public void Return_gets_the_answer_of_the_service()
        {
            int port = FreePort();
            using (Host(port))
            {
                Assert.Equal(5, Create(port).Return(p => p.Add(2, 3)));
            }
        }

        [Fact]
        public void Use_runs_the_action_on_the_service()
        {
            int port = FreePort();
            using (Host(port))
            {
                int sum = 0;
                Create(port).Use(p => sum = p.Add(4, 5));
                Assert.Equal(9, sum);
            }
        }

        [Fact]
        public void A_service_fault_reaches_the_error_handler_and_ErrorOccurred()
        {
            int port = FreePort();
            using (Host(port))
            {
                var proxy = Create(port);
                // The handler and the event must receive the very same exception object, and the
                // event also names the contract type.
                ServiceProxyErrorEventArgs raised = null;
                Exception handled = null;
                proxy.ErrorOccurred += (s, e) => raised = e;
                proxy.Use(p => p.Fail(), ex => handled = ex);
                Assert.IsType<FaultException>(handled);
                Assert.Same(handled, raised.Exception);
                Assert.Equal(typeof(IProxyTestService), raised.Service);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void No_listener_gives_EndpointNotFoundException(bool withHandler)
        {
            // No host is opened, so nothing listens on this port. With a handler, Return passes
            // the error to it and yields 0, the default int; without one, the
            // EndpointNotFoundException propagates. ErrorOccurred fires in both cases with the
            // same exception.
            var proxy = Create(FreePort());
            Exception raised = null, handled = null;
            proxy.ErrorOccurred += (s, e) => raised = e.Exception;
            if (withHandler)
            {
                Assert.Equal(0, proxy.Return(p => p.Add(1, 2), ex => handled = ex));
            }
            else
            {
                handled = Assert.Throws<EndpointNotFoundException>(() => proxy.Return(p => p.Add(1, 2)));
            }
            Assert.IsType<EndpointNotFoundException>(handled);
            Assert.Same(handled, raised);
        }

        [Fact]
        public void Configure_changes_the_channel_factory()
        {
            int port = FreePort();
            using (Host(port))
            {
                // The proxy first targets another port with no host; Configure moves the channel
                // factory's endpoint to the hosted port, and Return is chained on its result.
                var proxy = Create(FreePort());
                // A null configuration action is rejected at once.
                Assert.Throws<ArgumentNullException>(() => proxy.Configure(null));
                Assert.Equal(7, proxy.Configure(f => f.Endpoint.Address = Address(port)).Return(p => p.Add(3, 4)));
            }
        }

        [Theory]
        [InlineData(null, "test")]
        [InlineData("ProxyTestNamed", "named")]
        public void Create_takes_the_endpoint_from_the_config_file(string name, string path)
        {
            // Both cases host on ConfigPort: the parameterless Create uses the default client
            // endpoint for the contract, reached under the path test, and the named overload uses
            // ProxyTestNamed, reached under named.
            using (Host(ConfigPort, path))
            {
                var proxy = name == null ? ServiceProxyFactory.Create<IProxyTestService>() : ServiceProxyFactory.Create<IProxyTestService>(name);
                Assert.Equal(3, proxy.Return(p => p.Add(1, 2)));
            }
        }
    }
}
