/*
 * Exercises reading terminal facts, sending commands to the terminal and setting its clock. The
 * first test seeds firmware, product code, an info value, two users, two templates and one punch,
 * then reads them back. The second drives beep, voice, display and enrol modes before a restart
 * that ends the connection. The third checks how the GMT offset is applied to the clock.
 */
using System;
using Xunit;

namespace ZkNewDeviceConnector.Tests
{
    public class DeviceTests : TerminalTest
    {
        [Fact]
        public void ReadsTheTerminalFactsAndCountsFromItsData()
        {
            Terminal.Firmware = "Ver 6.60 Apr 28 2017";
            Terminal.ProductCode = "iClock680";
            Terminal.Info[1] = 3000;
            Assert.True(Connector.ConnectEthernet());
            Connector.SetUserInfo(1, "Ana", "1", 3, true, "", "", "");
            Connector.SetUserInfo(2, "Bruno", "2", 0, true, "", "", "");
            Connector.SetEnrollData(2, 0, 0, "TEMPLATE-B0", 0);
            Connector.SetEnrollData(2, 1, 0, "TEMPLATE-B1", 0);
            Terminal.Punch(1, 1, 0, 0);

            Assert.Equal("Ver 6.60 Apr 28 2017", Connector.FirmwareVersion());
            Assert.Equal("iClock680", Connector.ProductCode());
            Assert.Equal(3000, Connector.GetDeviceInfo(1));
            // The expected statuses 1, 2, 3 and 6 line up with the seed above: one user with
            // privilege 3, two users, two templates and one punch.
            Assert.Equal(1, Connector.GetDeviceStatus(1));
            Assert.Equal(2, Connector.GetDeviceStatus(2));
            Assert.Equal(2, Connector.GetDeviceStatus(3));
            Assert.Equal(1, Connector.GetDeviceStatus(6));
        }

        [Fact]
        public void ControlsTheTerminalAndRestartDropsTheConnection()
        {
            Assert.True(Connector.ConnectEthernet());

            Assert.True(Connector.EnableDevice(false));
            Assert.True(Connector.Beep(200));
            Assert.True(Connector.PlaySound(4));
            Assert.True(Connector.WriteToLCD(1, 0, "Bom dia"));
            // Putting the values in object arrays compares all four recorded values in one
            // assertion.
            Assert.Equal(new object[] { false, 200, 4, "Bom dia" }, new object[] { Terminal.Enabled, Terminal.LastBeep, Terminal.LastVoice, Terminal.LcdText });
            Assert.True(Connector.ClearLCD());
            Assert.Equal("", Terminal.LcdText);
            Assert.True(Connector.RefreshData());

            Assert.True(Connector.StartEnroll(1, 0));
            // CancelOperation here, and StartIdentifyMode further on, both end the enrolment
            // state.
            Assert.True(Connector.CancelOperation());
            Assert.False(Terminal.Enrolling);
            Assert.True(Connector.StartEnroll(1, 0));
            Assert.True(Connector.StartIdentifyMode());
            Assert.False(Terminal.Enrolling);

            Assert.True(Connector.Restart());
            // Restart drops the link, so later commands such as Beep fail until a new connect.
            Assert.False(Connector.CheckConnection());
            Assert.False(Connector.Beep(200));
        }

        [Theory]
        [InlineData(-12, -12)]
        [InlineData(13, 0)]
        public void SetsTheClockToNowPlusTheGmtOffsetOnlyWithinTwelveHours(int gmt, int expectedHours)
        {
            Assert.True(Connector.ConnectEthernet());

            Assert.True(Connector.SetDeviceTime(gmt));

            TimeSpan offset = Terminal.Clock - DateTime.Now.AddHours(expectedHours);
            // Five seconds of slack covers the time between the call and this comparison.
            Assert.InRange(offset.TotalSeconds, -5, 5);
        }
    }
}
