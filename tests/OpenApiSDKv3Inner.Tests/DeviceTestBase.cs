/*
 * Gives each test a freshly started local device server, loaded from the state file copied next to
 * the test binaries, and stops that server when xUnit disposes the test instance. Test
 * parallelization is switched off for the whole assembly, so only one such server runs at a time.
 * The static helpers build on one another: Connect, then LoggedIn on top of it, then Locked or
 * LoggedOut on top of that. Each helper asserts -1 from every step, so a failed step fails the
 * test during setup.
 */
using System;
using System.IO;
using System.Xml;

using DeviceStandIn;
using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpenApiSDKv3Inner.Tests
{
    /// <summary>
    /// Starts the device stand-in from its state file for each test and stops it afterwards.
    /// </summary>
    public abstract class DeviceTestBase : IDisposable
    {
        protected const string AdminPassword = "admin-1234";
        protected readonly DeviceServer Device;

        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts from the unmodified
        /// state file.
        /// </summary>
        protected DeviceTestBase()
        {
            Device = new DeviceServer(Path.Combine(AppContext.BaseDirectory, "state.xml"));
            Device.Start();
        }

        public void Dispose()
        {
            Device.Stop();
        }

        /// <summary>
        /// Sets the text of the first state element that the path selects.
        /// </summary>
        protected void SetState(string path, string value)
        {
            // The path is relative to the DeviceState root. If nothing matches, SelectSingleNode
            // returns null and this line throws NullReferenceException.
            Device.State.Document.SelectSingleNode("/DeviceState/" + path).InnerText = value;
        }

        /// <summary>
        /// Only IPAddress is filled in. The session comes back through the ref argument, so the
        /// caller gets whatever object Connect left in it.
        /// </summary>
        protected static SoapInnerBase Connect(string host = "127.0.0.1")
        {
            SoapInnerBase inner = new SoapInnerBase();
            cConnectionInf connection = new cConnectionInf();
            connection.IPAddress = host;
            cConnectOPData output = new cConnectOPData();
            Assert.Equal(-1, new Connect().Execute(ref inner, connection, ref output, false));
            return inner;
        }

        protected static SoapInnerBase LoggedIn()
        {
            SoapInnerBase inner = Connect();
            Assert.Equal(-1, new Login().Execute(ref inner, AdminPassword));
            return inner;
        }

        protected static SoapInnerBase Locked()
        {
            SoapInnerBase inner = LoggedIn();
            Assert.Equal(-1, new Enter_DeviceLock().Execute(inner));
            return inner;
        }

        /// <summary>
        /// A session whose key the device no longer knows.
        /// </summary>
        protected static SoapInnerBase LoggedOut()
        {
            // Tests use this helper to provoke the fault result (-4) from calls that need a valid
            // session.
            SoapInnerBase inner = LoggedIn();
            Assert.Equal(-1, new Logout().Execute(inner));
            return inner;
        }
    }
}
