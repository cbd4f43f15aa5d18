/*
 * Checks that a weekly schedule, user and group time-zone lists, a user's group and a door unlock
 * written through the connector reach the terminal's tables in the expected form. A schedule id is
 * spread over three terminal slots, one per block of the day. Lists of ids are written as
 * colon-separated slot numbers.
 */
using System;
using System.Collections;
using AccessUtils;
using Xunit;

namespace ZkNewDeviceConnector.Tests
{
    public class AccessTests : TerminalTest
    {
        private static DayScheduleBlock Block(int startHour, int endHour)
        {
            return new DayScheduleBlock { Start = TimeSpan.FromHours(startHour), End = TimeSpan.FromHours(endHour) };
        }

        [Fact]
        public void WritesTheTimeZonesListsGroupAndOpensTheDoor()
        {
            Assert.True(Connector.ConnectEthernet());
            // Monday's blocks come as an array and Saturday's as an ArrayList, so both collection
            // kinds are accepted as a day's blocks.
            var week = new Hashtable
            {
                { DayOfWeek.Monday, new[] { Block(8, 12), Block(13, 18) } },
                { DayOfWeek.Saturday, new ArrayList { Block(9, 13) } }
            };

            Assert.True(Connector.SetTZInfo(2, week));
            Assert.True(Connector.SetUserTZ(7, new ArrayList { 1, 2 }));
            Assert.True(Connector.SetGroupTZ(3, new ArrayList { 2 }));
            Assert.True(Connector.SetUserGroup(7, "3", 3));
            Assert.True(Connector.UnlockDoor(5, 1));

            const string closed = "00000000";
            // A slot holds seven eight-digit HHmmHHmm fields from Sunday to Saturday, and schedule
            // 2 puts Monday's first block and Saturday's block in slot 4.
            Assert.Equal(closed + "08001200" + closed + closed + closed + closed + "09001300", Terminal.TimeZones[4]);
            // Monday's second block goes to slot 5, and slot 6 stays closed because no day has a
            // third block.
            Assert.Equal(closed + "13001800" + closed + closed + closed + closed + closed, Terminal.TimeZones[5]);
            Assert.Equal(string.Concat(closed, closed, closed, closed, closed, closed, closed), Terminal.TimeZones[6]);
            // Ids 1 and 2 each expand to their three slots, 1:2:3 and 4:5:6.
            Assert.Equal("1:2:3:4:5:6", Terminal.Users[7].TimeZones);
            Assert.Equal("4:5:6", Terminal.GroupTimeZones[3]);
            Assert.Equal(3, Terminal.Users[7].Group);
            Assert.Equal(5, Terminal.LastUnlockDelay);
        }
    }
}
