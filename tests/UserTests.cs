/*
 * Checks that users written through the connector come back from GetAllUserInfo and GetUserInfo
 * with their data, card and fingers. Each row carries the enroll number as a string, name,
 * password, privilege, enabled flag and card number, plus a nested Fingers table. A card set on
 * its own with SetCardNumber waits for the next user written without a card.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace ZkNewDeviceConnector.Tests
{
    public class UserTests : TerminalTest
    {
        [Fact]
        public void UsersWrittenComeBackWithTheirDataCardsAndFingers()
        {
            Assert.True(Connector.ConnectEthernet());
            Assert.True(Connector.SetUserInfo(1, "Ana", "111", 3, true, "12345", "", ""));
            // The longer overload takes the card as "0", which reads back as an empty card.
            Assert.True(Connector.SetUserInfo(2, "Bruno", "222", 0, true, "0", true, "1", "", ""));
            Assert.True(Connector.SetEnrollData(2, 6, 0, "TEMPLATE-B6", 0));
            // Disabling user 1 shows up as false in the enabled column.
            Assert.True(Connector.EnableUser(1, false));

            DataTable users = Connector.GetAllUserInfo();

            Assert.Equal(new object[] { "1", "Ana", "111", 3, false, "12345" }, users.Rows[0].ItemArray.Take(6));
            Assert.Equal(new object[] { "2", "Bruno", "222", 0, true, "" }, users.Rows[1].ItemArray.Take(6));
            Assert.Empty(((DataTable)users.Rows[0]["Fingers"]).Rows);
            DataRow finger = Assert.Single(((DataTable)users.Rows[1]["Fingers"]).Rows.Cast<DataRow>());
            Assert.Equal(new object[] { 6, "TEMPLATE-B6" }, finger.ItemArray.Take(2));

            // With these flags the users still come back, but their Fingers tables stay empty.
            DataTable withoutFingers = Connector.GetAllUserInfo(false, false, false);
            Assert.Equal(2, withoutFingers.Rows.Count);
            Assert.Empty(((DataTable)withoutFingers.Rows[1]["Fingers"]).Rows);
        }

        [Fact]
        public void ACardSetAloneGoesToTheNextUserWrittenWithoutACard()
        {
            Assert.True(Connector.ConnectEthernet());

            // The card is held until the next user written without one and is then used up, so
            // user 4 has none.
            Connector.SetCardNumber(0, 777);
            Assert.True(Connector.SetUserInfo(3, "Carla", "", 0, true, "", "", ""));
            Assert.True(Connector.SetUserInfo(4, "Davi", "", 0, true, "", "", ""));

            Assert.Equal("777", Connector.GetUserInfo(3).Rows[0]["CardNumber"]);
            Assert.Equal("", Connector.GetUserInfo(4).Rows[0]["CardNumber"]);
        }

        [Fact]
        public void GetUserInfoReadsFingersZeroToNine()
        {
            Assert.True(Connector.ConnectEthernet());
            Connector.SetUserInfo(5, "Eva", "", 0, true, "", "", "");
            Connector.SetEnrollData(5, 0, 0, "TEMPLATE-E0", 0);
            // Fingers 0 and 9 are the ends of the range GetUserInfo reads, and both come back in
            // index order.
            Connector.SetEnrollData(5, 9, 0, "TEMPLATE-E9", 0);

            DataTable users = Connector.GetUserInfo(5);

            DataTable fingers = (DataTable)Assert.Single(users.Rows.Cast<DataRow>())["Fingers"];
            Assert.Equal(new[] { "TEMPLATE-E0", "TEMPLATE-E9" }, fingers.Rows.Cast<DataRow>().Select(r => (string)r["Template"]));
            // An unknown enroll number gives an empty table.
            Assert.Empty(Connector.GetUserInfo(6).Rows);
        }
    }
}
