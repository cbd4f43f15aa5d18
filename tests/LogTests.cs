/*
 * Checks reading and clearing the punch log. PunchTwice leaves two entries: one at the terminal's
 * current clock and one at a set time. The first test reads them as rows of enroll number, verify
 * method, state, work code and time. It then removes them by date range, in full, and with
 * ClearAllData. The second test shows that a read after a restart reconnects once and succeeds.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace ZkNewDeviceConnector.Tests
{
    public class LogTests : TerminalTest
    {
        private void PunchTwice()
        {
            Terminal.Punch(1, 1, 0, 0);
            // Setting the clock between punches gives the second entry a known time for the range
            // delete below.
            Terminal.Clock = new DateTime(2026, 12, 11, 18, 0, 5);
            Terminal.Punch(2, 15, 1, 4);
        }

        [Fact]
        public void ReadsThePunchesThenClearsThem()
        {
            Assert.True(Connector.ConnectEthernet());
            Connector.SetUserInfo(1, "Ana", "", 3, true, "", "", "");
            PunchTwice();

            DataTable log = Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now);

            // Enroll numbers are read back as strings, while the other columns stay numeric.
            Assert.Equal(new object[] { "1", 1, 0, 0, Terminal.Log[0].Time }, log.Rows[0].ItemArray.Take(5));
            Assert.Equal(new object[] { "2", 15, 1, 4, new DateTime(2026, 12, 11, 18, 0, 5) }, log.Rows[1].ItemArray.Take(5));
            // GetNewRecords still sees both punches after GetGeneralLogData has read them.
            Assert.Equal(2, Connector.GetNewRecords().Rows.Count);

            Assert.True(Connector.ClearAdministrators());
            Assert.Equal(0, Connector.GetDeviceStatus(1));
            // With true, the entries inside the range are removed; the window covers the second
            // punch, leaving enroll number 1.
            Assert.True(Connector.ClearLog(true, new DateTime(2026, 12, 11, 18, 0, 0), new DateTime(2026, 12, 11, 18, 0, 10)));
            Assert.Equal(new[] { 1 }, Terminal.Log.Select(r => r.EnrollNumber));
            // With false the dates are ignored and the whole log is cleared.
            Assert.True(Connector.ClearLog(false, DateTime.Now, DateTime.Now));
            Assert.Empty(Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now).Rows);
            Terminal.Punch(1, 1, 0, 0);
            // ClearAllData empties the log, including the punch just made, and the users.
            Assert.True(Connector.ClearAllData());
            Assert.Empty(Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now).Rows);
            Assert.Empty(Connector.GetAllUserInfo().Rows);
        }

        [Fact]
        public void ReconnectsOnceWhenTheFirstReadFails()
        {
            Assert.True(Connector.ConnectEthernet());
            PunchTwice();
            Assert.True(Connector.Restart());

            // Restart dropped the link, so this read has to reconnect before it returns both
            // punches.
            DataTable log = Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now);

            Assert.Equal(2, log.Rows.Count);
            Assert.True(Connector.CheckConnection());
        }
    }
}
