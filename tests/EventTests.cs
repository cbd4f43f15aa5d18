/*
 * Checks that terminal events reach the connector's own events. Punches arrive as UserVerify, and
 * finger placements, unrecognised fingers, cards, and connect and disconnect from the host form
 * each arrive as their own event. Punches already buffered in the terminal before connecting are
 * either dropped or delivered once. Reconnecting must not duplicate UserVerify. Punches is filled
 * by the UserVerify handler attached in TerminalTest.Create, so it counts deliveries.
 */
using System;
using System.Collections.Generic;
using DeviceConnections;
using Xunit;
using ZkNewDeviceConnectorForm;

namespace ZkNewDeviceConnector.Tests
{
    public class EventTests : TerminalTest
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void APunchAtANewerOrOlderTerminalReachesUserVerify(bool newerTerminal)
        {
            // True makes the terminal raise the extended transaction event and false the older
            // one, and both must produce the same UserVerify.
            Terminal.RaisesAttTransactionEx = newerTerminal;
            Assert.True(Connector.ConnectEthernet());

            Terminal.Punch(12, 15, 1, 0);

            DeviceConnVerifyEventArgs punch = Assert.Single(Punches);
            // IdDevice is the "7" given to the connector in Create, and the time comes from the
            // terminal's log entry.
            Assert.Equal(new object[] { "7", 12, 15, 1, Terminal.Log[0].Time },
                new object[] { punch.IdDevice, punch.EnrollNumber, punch.VerifyMethod, punch.AttState, punch.DateTime });
        }

        [Fact]
        public void FingersAndCardsAtTheTerminalReachTheCaller()
        {
            var notVerified = new List<DeviceConnNotVerifyEventArgs>();
            var fingers = new List<FingerEventArgs>();
            var cards = new List<RFIDCardVerifyEventArgs>();
            Connector.UserNotVerify += (sender, e) => notVerified.Add(e);
            Connector.FingerOnDevice += (sender, e) => fingers.Add(e);
            Connector.RFIDCardVerify += (sender, e) => cards.Add(e);
            Assert.True(Connector.ConnectEthernet());
            Connector.SetEnrollData(1, 0, 0, "TEMPLATE-A0", 0);

            Terminal.PlaceFinger("TEMPLATE-A0", 90);
            // The enrolled template is recognised, so there is no UserNotVerify yet. The unknown
            // template below raises one, while FingerOnDevice reports both scores.
            Assert.Empty(notVerified);
            Terminal.PlaceFinger("TEMPLATE-UNKNOWN", 40);
            Terminal.ShowCard(4455667);
            // This int is negative, but CardNumber is unsigned and reads back as 3000000000, so
            // card numbers above int.MaxValue come through intact.
            Terminal.ShowCard(unchecked((int)3000000000u));

            Assert.Single(notVerified);
            Assert.Equal(new[] { 90, 40 }, fingers.ConvertAll(e => e.Score));
            Assert.Equal(new[] { 4455667u, 3000000000u }, cards.ConvertAll(e => e.CardNumber));
        }

        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 2)]
        public void PunchesBufferedBeforeConnectingAreReleasedWithoutUserVerifyOrDelivered(bool release, int delivered)
        {
            Terminal.Punch(1, 1, 0, 0);
            Terminal.Punch(2, 1, 0, 0);
            Assert.True(Connector.ConnectEthernet());

            // Releasing drops the two buffered punches without raising UserVerify, while
            // CheckConnect instead delivers both.
            Assert.True(release ? Connector.ReleaseMovimentsOnBuffer() : Connector.CheckConnect());

            Assert.Equal(delivered, Punches.Count);
            Assert.True(Connector.CheckConnect());
            // A second CheckConnect delivers nothing more, so buffered punches come out once.
            Assert.Equal(delivered, Punches.Count);
        }

        [Fact]
        public void AfterAReconnectOnePunchGivesOneUserVerify()
        {
            Assert.True(Connector.ConnectEthernet());
            Connector.Disconnect();
            // Two connects in a row after a disconnect must not leave duplicate handlers behind.
            Assert.True(Connector.ConnectEthernet());
            Assert.True(Connector.ConnectEthernet());

            Terminal.Punch(3, 1, 0, 0);

            Assert.Single(Punches);
        }

        [Fact]
        public void TheHostFormHandsItsControlsEventsToTheConnector()
        {
            var connected = new List<string>();
            var disconnected = new List<string>();
            var cards = new List<uint>();
            Connector.ConnectedDevice += (sender, idDevice) => connected.Add(idDevice);
            Connector.DisconnectedDevice += (sender, idDevice) => disconnected.Add(idDevice);
            Connector.RFIDCardVerify += (sender, e) => cards.Add(e.CardNumber);
            // Connect_Net below passes no password, so the terminal is set to expect none.
            Terminal.CommPassword = 0;

            using (var form = new ZkNewDeviceConnectorFormObj(Connector))
            {
                Assert.True(form.ZkRfidBioDevice.Connect_Net("127.0.0.1", Port));
                Assert.True(form.ZkRfidBioDevice.RegEvent(1, 65535));
                // Work code 3 comes back as the string "3" in WorkCode.
                Terminal.Punch(9, 1, 0, 3);
                Terminal.ShowCard(unchecked((int)3000000000u));
                // Disconnecting through the form raises DisconnectedDevice, and the using block
                // then disposes the form.
                form.ZkRfidBioDevice.Disconnect();
            }

            Assert.Equal(new[] { "7" }, connected);
            Assert.Equal("3", Assert.Single(Punches).WorkCode);
            Assert.Equal(new[] { "7" }, disconnected);
            Assert.Equal(3000000000u, Assert.Single(cards));
        }
    }
}
