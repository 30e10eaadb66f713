/*
 * Drives an InsimConnection against a FakeServer that writes packet lines, and checks three
 * things. First, the player list and each Player's state follow connection, player, pit, lap and
 * leave packets. Second, packets that cannot be read or that name an unknown player are dropped
 * without breaking the link. Third, enabling twice or connecting to a port with no listener fails.
 * Packets are read on the handler's reader thread, so every check after a Send first waits on a
 * visible change with Wait.Until rather than asserting at once.
 */
using System;
using FullMotion.LiveForSpeed.InSim.Exceptions;
using Xunit;

namespace LFS_RulesController.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void DriverStateFollowsThePackets()
        {
            using (FakeServer server = new FakeServer())
            {
                InsimConnection con = Connect.To(server);
                int changes = 0, updates = 0;
                con.OnPlayerListChanged += () => changes++;
                con.OnPlayerDataUpdate += p => updates++;

                // A new connection is listed before it has a car, so it starts as Spectating and
                // raises one list change.
                server.Send("RaceTrackConnection ConnectionId=2 Playername=Eve Username=eve77 IsRemote=true");
                Wait.Until(() => changes == 1, "connection not listed");
                Player eve = con.PlayerList.getPlayerByConnectionID(2);
                Assert.Equal(Player.PlayerState.Spectating, eve.currentState);
                Assert.Equal("eve77", eve.Username);

                // A repeated RaceTrackConnection for connection 2 must not add a second entry,
                // which is why changes is still 1 below. The player packet then binds PlayerId 9
                // to the same Player object found by connection id. Tyres=1,1,2,2 is built through
                // the Tyres constructor, so RearRight reads 2.
                server.Send("RaceTrackConnection ConnectionId=2 Playername=Eve");
                server.Send("RaceTrackPlayer PlayerId=9 ConnectionId=2 Playername=Eve Carname=XRT Tyres=1,1,2,2");
                Wait.Until(() => updates == 1, "player not updated");
                Assert.Equal(1, changes);
                Assert.Same(eve, con.PlayerList.getPlayerByID(9));
                Assert.Same(eve, con.PlayerList.getPlayerByName("Eve"));
                // Name lookup matches case exactly: "Eve" finds the player, "eve" gives null.
                Assert.Null(con.PlayerList.getPlayerByName("eve"));
                Assert.Equal(Player.PlayerState.OnTrack, eve.currentState);
                Assert.Equal("XRT", eve.CarName);
                Assert.Equal(2, eve.Tyres.RearRight);

                // Entering the pit lane and then the pits moves the state OnTrack, then InPitlane,
                // then InPits.
                server.Send("RaceTrackPlayerPitlane PlayerId=9 EventType=EnteredPitlane");
                Wait.Until(() => eve.currentState == Player.PlayerState.InPitlane, "not in pit lane");
                server.Send("RaceTrackPlayerPits PlayerId=9");
                Wait.Until(() => eve.currentState == Player.PlayerState.InPits, "not in pits");
                // A lap packet with InPits=false returns the player to OnTrack and copies the
                // times: 00:01:30 becomes 90 s and 00:06:10 becomes 370 s.
                server.Send("RaceTrackPlayerLap PlayerId=9 LapsDone=4 LapTime=00:01:30 TotalTime=00:06:10 NumberOfPitStops=2 InPits=false");
                Wait.Until(() => eve.LapsDone == 4, "no lap");
                Assert.Equal(TimeSpan.FromSeconds(90), eve.LapTime);
                Assert.Equal(TimeSpan.FromSeconds(370), eve.TotalTime);
                Assert.Equal(2, eve.NumberOfPitstops);
                Assert.Equal(Player.PlayerState.OnTrack, eve.currentState);
                // One update per player, pit-lane, pits and lap packet so far gives 4. These two
                // packets make 6, so reaching 6 proves LeftPitlane has been handled before the
                // state is checked.
                server.Send("RaceTrackPlayerPitlane PlayerId=9 EventType=EnteredPitlane");
                server.Send("RaceTrackPlayerPitlane PlayerId=9 EventType=LeftPitlane");
                Wait.Until(() => updates == 6, "pit lane not left");
                Assert.Equal(Player.PlayerState.OnTrack, eve.currentState);
                // Leaving the track keeps the player listed as Spectating. Only the connection
                // leaving removes the entry, and that counts as the second list change.
                server.Send("RaceTrackPlayerLeave PlayerId=9");
                Wait.Until(() => eve.currentState == Player.PlayerState.Spectating, "not spectating");

                server.Send("RaceTrackConnectionLeave ConnectionId=2");
                Wait.Until(() => con.PlayerList.Count == 0, "not removed");
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void UnreadablePacketOrUnknownPlayerIsDroppedAndTheLinkStays()
        {
            using (FakeServer server = new FakeServer())
            {
                CatchingContext context = new CatchingContext();
                InsimConnection con = Connect.To(server, context);
                // Player 8 was never announced, so these four packets must be ignored.
                // NoSuchPacket has no event class, and ConnectionId=x cannot become a byte, so
                // Parse drops both lines. Kim being listed afterwards shows the reader thread kept
                // going.
                server.Send("RaceTrackPlayerLeave PlayerId=8");
                server.Send("RaceTrackPlayerPits PlayerId=8");
                server.Send("RaceTrackPlayerPitlane PlayerId=8 EventType=EnteredPitlane");
                server.Send("RaceTrackPlayerLap PlayerId=8 LapsDone=1");
                server.Send("NoSuchPacket A=1");
                server.Send("RaceTrackConnection ConnectionId=x");
                server.Send("RaceTrackConnection ConnectionId=3 Playername=Kim");
                Wait.Until(() => con.PlayerList.Count == 1, "link lost");
                Assert.Equal("Kim", con.PlayerList[0].Name);
                Assert.Null(context.Error);
            }
        }

        [Fact]
        public void ConnectingTwiceOrToNoServerFails()
        {
            using (FakeServer server = new FakeServer())
            {
                // Connect.To has already enabled the connection, so a second enable throws and
                // leaves it connected. Disabling clears both the link and the last LFSState.
                InsimConnection con = Connect.To(server);
                Assert.Throws<InvalidOperationException>(() => con.enable());
                Assert.True(con.isConnected());
                con.disable();
                Assert.False(con.isConnected());
                Assert.Null(con.LFSState);
            }
            // FreePort gives a port with no listener, so Initialize's connect fails and the
            // connection stays disconnected.
            InsimConnection none = new InsimConnection("127.0.0.1", FakeServer.FreePort(), "test", "");
            Assert.Throws<InSimHandlerException.ConnectionFailed>(() => none.enable());
            Assert.False(none.isConnected());
        }
    }
}
