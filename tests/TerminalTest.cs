/*
 * Sets up each test with a fresh terminal on its own port and a connector built the way the
 * attendance program builds it. The errors and punches the connector reports are collected for the
 * tests. Tests run one at a time, so the port counter and terminals are not used by concurrent
 * tests.
 */
using System.Collections.Generic;
using DeviceConnections;
using Xunit;
using zkemkeeper;
using Connector = ZkNewDeviceConnectorForm.ZkNewDeviceConnectorForm;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZkNewDeviceConnector.Tests
{
    /// <summary>
    /// A stand-in terminal switched on at 127.0.0.1 on a port of its own, and the connector created as the
    /// attendance program creates it, with what it reports.
    /// </summary>
    public abstract class TerminalTest
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test takes the next port and tests do not
        /// share a terminal.
        /// </summary>
        private static int _nextPort = 4370;

        protected readonly int Port = _nextPort++;
        protected readonly Terminal Terminal;
        protected readonly Connector Connector;
        protected readonly List<DeviceConnErrorEventArgs> Errors = new List<DeviceConnErrorEventArgs>();
        protected readonly List<DeviceConnVerifyEventArgs> Punches = new List<DeviceConnVerifyEventArgs>();

        protected TerminalTest()
        {
            // The terminal expects comm password 1234, which is what the default connector passes.
            Terminal = new Terminal("127.0.0.1", Port) { CommPassword = 1234 };
            Connector = Create(Port, 1234, false);
        }

        protected Connector Create(int port, int password, bool isAdms)
        {
            // "7" is the id that UserVerify, ConnectedDevice and DisconnectedDevice report, and
            // password, port and isAdms are the arguments the tests vary.
            Connector connector = new Connector("7", "Portaria", "Entrada", password, "127.0.0.1", port, true, 1, true, true,
                isAdms, new PushServer.PushServer(), "SN-7", false, false, false, false, 0, false, 0, 0, 0, false, false, 0, true);
            // Handlers are attached before returning, so errors from the first connect attempt are
            // caught.
            connector.ErrorConnectingDevice += (sender, e) => Errors.Add(e);
            connector.UserVerify += (sender, e) => Punches.Add(e);
            return connector;
        }
    }
}
