/*
 * Covers writing, reading and deleting finger templates, and enrolling at the terminal. Templates
 * written through any of the three SetEnrollData overloads are read back with GetEnrollDataStr and
 * GetUserInfo. An enrolment started with StartEnroll reports each placement through
 * EnrollFingerDevice.
 */
using System.Collections.Generic;
using System.Data;
using DeviceConnections;
using Xunit;

namespace ZkNewDeviceConnector.Tests
{
    public class FingerprintTests : TerminalTest
    {
        [Fact]
        public void TemplatesWrittenComeBackAndDeletedOnesAreGone()
        {
            Assert.True(Connector.ConnectEthernet());
            Connector.SetUserInfo(5, "Eva", "", 0, true, "", "", "");
            Assert.True(Connector.SetEnrollData(5, 0, 0, "TEMPLATE-E0", 0));
            Assert.True(Connector.SetEnrollData(5, 1, 0, "TEMPLATE-E1", 0, new byte[0]));
            Assert.True(Connector.SetEnrollData(5, 2, 0, "TEMPLATE-E2", 0, new byte[0], 10));

            Assert.Equal("TEMPLATE-E1", Connector.GetEnrollDataStr(5, 1, 1).Rows[0]["Template"]);

            Assert.True(Connector.DeleteEnrollData(5, 1));
            // A deleted finger keeps its row but its template reads back empty, and GetUserInfo
            // then lists just fingers 0 and 2.
            Assert.Equal("", Connector.GetEnrollDataStr(5, 1, 1).Rows[0]["Template"]);
            Assert.Equal(2, ((DataTable)Connector.GetUserInfo(5).Rows[0]["Fingers"]).Rows.Count);

            // Index 12 removes the whole user, so GetUserInfo finds no row and deleting finger 0
            // afterwards fails.
            Assert.True(Connector.DeleteEnrollData(5, 12));
            Assert.Empty(Connector.GetUserInfo(5).Rows);
            Assert.False(Connector.DeleteEnrollData(5, 0));
        }

        [Fact]
        public void AnEnrolmentAtTheTerminalEndsInEnrollFingerDevice()
        {
            var enrolments = new List<EnrollFingerEventArgs>();
            Connector.EnrollFingerDevice += (sender, e) => enrolments.Add(e);
            Assert.True(Connector.ConnectEthernet());

            Assert.True(Connector.StartEnroll(8, 3));
            Terminal.PlaceFinger("TEMPLATE-H3", 80);
            // The second placement of the same template is reported as a repeat.
            Terminal.PlaceFinger("TEMPLATE-H3", 80);

            // ActionResult 0 marks the added finger and 5 marks the repeat, each with its own
            // message.
            Assert.Equal(new[] { 0, 5 }, enrolments.ConvertAll(e => e.ActionResult));
            Assert.Equal(new[] { "Impressão digital adicionada com sucesso!", "Impressão digital repetida!" }, enrolments.ConvertAll(e => e.Message));
            // The enroll number and finger index come from the StartEnroll arguments.
            Assert.Equal(8, enrolments[0].EnrollNumber);
            Assert.Equal(3, enrolments[0].FingerIndex);
            Assert.Equal("TEMPLATE-H3", Connector.GetEnrollDataStr(8, 1, 3).Rows[0]["Template"]);
        }
    }
}
