/*
 * Drives the main window through its WinForms controls against a FakeServer, checking both the
 * commands the window sends and how it reacts to messages the server pushes back. The helpers find
 * controls by name anywhere in the control tree, pick entries from the first menu of the main menu
 * strip, and bring a window to a connected state on a chosen tab. Each test creates its own window
 * and, where needed, its own server in using blocks, so both are disposed when the test ends.
 * After server.Send the tests poll with Wait.Until rather than asserting at once, because the
 * window handles those messages some time after they are sent.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Utils.Logging;
using Xunit;

namespace LFS_RulesController.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Searches nested containers too, because the second argument is true, so controls inside
        /// tab pages are found. It takes the first match, so a missing name fails on the index and
        /// a control of another type fails on the cast.
        /// </summary>
        private static T Find<T>(Form window, string name) where T : Control
        {
            return (T)window.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Assumes the first item of the main menu strip is a drop-down menu item, and looks the
        /// entry up by its Name. An unknown name yields null, and the caller's PerformClick then
        /// fails.
        /// </summary>
        private static ToolStripItem MenuItem(Form window, string name)
        {
            return ((ToolStripMenuItem)window.MainMenuStrip.Items[0]).DropDownItems[name];
        }

        /// <summary>
        /// Callers start from a finished handshake, because RequestPlayerInfo is the last request
        /// of the sequence checked in ConnectButtonConnectsAndDisconnects.
        /// </summary>
        private static Button Connected(MainWindow window, FakeServer server, string tab)
        {
            window.Show();
            TabControl tabs = Find<TabControl>(window, "tabControl_main");
            tabs.SelectedTab = tabs.TabPages[tab];
            // Set before the click so the connection targets the fake server and not whatever port
            // the window starts with.
            window.insimCon.port = server.Port;
            Button connect = Find<Button>(window, "button_connect");
            connect.PerformClick();
            server.Expect("RequestPlayerInfo");
            return connect;
        }

        [Fact]
        public void StartShowsTheLogAndTheSettings()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                Assert.Contains("LiveForSpeed RulesController by rcdev", window.logTextBox.Text);
                PropertyGrid grid = Find<PropertyGrid>(window, "propertyGrid_serverInfos");
                // The grid holds the connection object itself, so editing the grid changes the
                // settings the connect button will use.
                Assert.Same(window.insimCon, grid.SelectedObject);
            }
        }

        [Fact]
        public void ConnectButtonConnectsAndDisconnects()
        {
            using (FakeServer server = new FakeServer())
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                window.insimCon.port = server.Port;
                window.insimCon.adminPassword = "secret";
                Button connect = Find<Button>(window, "button_connect");
                connect.PerformClick();
                // The handshake order is fixed: Init carries the program name and the admin
                // password set just above, followed by the requests for connections, state and
                // players.
                server.Expect("Init ProgramName=LFS_RC v0.1a AdminPass=secret");
                server.Expect("RequestConnectionInfo");
                server.Expect("RequestState");
                server.Expect("RequestPlayerInfo");
                // A successful connect turns the same button into the disconnect control and
                // enables event setup.
                Assert.Equal("disconnect", connect.Text);
                Assert.True(Find<Button>(window, "button_initEvent").Enabled);

                // The pushed State message is parsed into LFSState. For example,
                // ShortTrackName=BL1 must come back as "BL1".
                server.Send("State ShortTrackName=BL1 NumberOfPlayers=3 RaceLaps=Laps,5");
                Wait.Until(() => window.insimCon.LFSState != null, "no state");
                Assert.Equal("BL1", window.insimCon.LFSState.ShortTrackName);
                server.Send("RaceTrackConnection ConnectionId=1 Playername=Bob");
                Wait.Until(() => Find<ListView>(window, "listView_players").Items.Count == 1, "no driver");

                // The second click disconnects. The log, the emptied player list and the closed
                // connection are checked with no wait, so all of this happens within the click.
                connect.PerformClick();
                Assert.Contains("connection to LFS closed!", window.logTextBox.Text);
                Assert.Empty(Find<ListView>(window, "listView_players").Items);
                Assert.False(window.insimCon.isConnected());
            }
        }

        [Fact]
        public void AdminMenuConnectsAndDisconnects()
        {
            using (FakeServer server = new FakeServer())
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                window.insimCon.port = server.Port;
                // The admin menu entries take the same connect and disconnect path as the button,
                // with the same button text and log results.
                MenuItem(window, "connectToolStripMenuItem").PerformClick();
                server.Expect("RequestPlayerInfo");
                Assert.Equal("disconnect", Find<Button>(window, "button_connect").Text);

                MenuItem(window, "disconnectToolStripMenuItem").PerformClick();
                Assert.Contains("connection to LFS closed!", window.logTextBox.Text);
                Assert.False(window.insimCon.isConnected());
            }
        }

        [Fact]
        public void ConnectWithNoServerIsLoggedAndTheWindowGoesOn()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                // Nothing listens on this port, so the connect attempt fails; the failure is only
                // logged and the window stays in its disconnected state.
                window.insimCon.port = FakeServer.FreePort();
                Button connect = Find<Button>(window, "button_connect");
                connect.PerformClick();
                Assert.Contains("unable to connect to LFS, sure you init the insim in LFS ?", window.logTextBox.Text);
                Assert.Equal("connect", connect.Text);
                Assert.False(Find<Button>(window, "button_initEvent").Enabled);
            }
        }

        [Fact]
        public void DriversAreGroupedColouredAndMoved()
        {
            using (FakeServer server = new FakeServer())
            using (MainWindow window = new MainWindow())
            {
                Connected(window, server, "tabPage_drivers");
                ListView drivers = Find<ListView>(window, "listView_players");
                // The one connection and its player share a single row: two rows result from three
                // messages. The name prefix makes that row red and leaves a leading space in its
                // text.
                server.Send("RaceTrackConnection ConnectionId=1 Playername=^1Big Joe IsAdmin=true");
                server.Send("RaceTrackPlayer PlayerId=4 ConnectionId=1 Playername=^1Big Joe");
                // An AI car that starts in the pits gets a blue row in the pits group.
                server.Send("RaceTrackPlayer PlayerId=5 ConnectionId=0 Playername=AI 1 AI=true InPits=true");
                Wait.Until(() => drivers.Items.Count == 2, "drivers missing");
                ListViewItem joe = drivers.Items[0];
                Assert.Equal(" Big Joe", joe.Text);
                Assert.Equal(Color.Red, joe.ForeColor);
                Assert.Equal("listViewGroup_ontrack", joe.Group.Name);
                Assert.Equal(Color.Blue, drivers.Items[1].ForeColor);
                Assert.Equal("listViewGroup_inPits", drivers.Items[1].Group.Name);

                // The row's group follows the player: pit lane, then pits, then back on track once
                // a lap is reported, then spectating after the player leaves.
                server.Send("RaceTrackPlayerPitlane PlayerId=4 EventType=EnteredPitlane");
                Wait.Until(() => joe.Group.Name == "listViewGroup_inPitlane", "not in pit lane");
                server.Send("RaceTrackPlayerPits PlayerId=4");
                Wait.Until(() => joe.Group.Name == "listViewGroup_inPits", "not in pits");
                server.Send("RaceTrackPlayerLap PlayerId=4 LapsDone=3 LapTime=00:01:31.5 TotalTime=00:04:40 NumberOfPitStops=1 Penalty=2");
                // Read only after the earlier wait, so the list already holds this player.
                Player player = window.insimCon.PlayerList[0];
                Wait.Until(() => player.LapsDone == 3, "no lap");
                Assert.Equal("listViewGroup_ontrack", joe.Group.Name);
                server.Send("RaceTrackPlayerLeave PlayerId=4");
                Wait.Until(() => joe.Group.Name == "listViewGroup_spectating", "not spectating");

                joe.Selected = true;
                // Selecting a row shows that row's Player object in the player grid.
                Assert.Same(player, Find<PropertyGrid>(window, "propertyGrid_player").SelectedObject);

                // Leaving removes the connection's row, and only the AI row remains.
                server.Send("RaceTrackConnectionLeave ConnectionId=1");
                Wait.Until(() => drivers.Items.Count == 1, "not removed");
                Assert.Equal("AI 1", drivers.Items[0].Text);
            }
        }

        [Fact]
        public void SessionButtonsSendTheirCommands()
        {
            using (FakeServer server = new FakeServer())
            using (MainWindow window = new MainWindow())
            {
                Connected(window, server, "tabPage_eventControll");
                // All three clicks come before any Expect, so the Expect order checks that the
                // commands reach the server in click order.
                Find<Button>(window, "button_startRace").PerformClick();
                Find<Button>(window, "button_endRace").PerformClick();
                Find<Button>(window, "button_startQuali").PerformClick();
                server.Expect("/restart");
                server.Expect("/end");
                server.Expect("/qualify");
            }
        }

        [Fact]
        public void EventRunsItsPartsInTurn()
        {
            using (FakeServer server = new FakeServer())
            using (MainWindow window = new MainWindow())
            {
                Connected(window, server, "tabPage_eventControll");
                Label next = Find<Label>(window, "label_nextRaceEventPartName");
                PropertyGrid running = Find<PropertyGrid>(window, "propertyGrid_runningEventPart");

                // Initialising greets, ends the current session, and labels the first part as
                // next.
                Find<Button>(window, "button_initEvent").PerformClick();
                server.Expect("/msg Welcome to the TestEvent 1 event!");
                server.Expect("/end");
                Assert.Equal("Qualifying", next.Text);

                // Running the event sends the first part's session setup and pre-start message,
                // and moves the label on to the following part.
                Find<Button>(window, "button_runEvent").PerformClick();
                server.Expect("/qual 15");
                server.Expect("/msg SESSION Qualifying PreStart!!!");
                Assert.Equal("Testrace", next.Text);

                server.Send("RaceTrackRaceStart");
                server.Expect("/msg LFS_RC: Qualifying  - 15 Mins - STARTS!");
                // Only the server's race start announces the part and shows it as running.
                Wait.Until(() => running.SelectedObject == window.RaceEvent.EventParts[0], "no running part");

                // Skipping ends the session. When the server reports the race end, the window
                // sends the next part's setup, and on its start it marks that part as the last one
                // and disables skipping.
                Find<Button>(window, "button_nextRaceEventPart").PerformClick();
                server.Expect("/end");
                server.Send("RaceTrackRaceEnd");
                server.Expect("/hours 1");
                server.Expect("/msg SESSION Testrace PreStart!!!");
                server.Send("RaceTrackRaceStart");
                Wait.Until(() => next.Text == "this is the last eventpart", "label not updated");
                Assert.Same(window.RaceEvent.EventParts[1], running.SelectedObject);
                Assert.False(Find<Button>(window, "button_nextRaceEventPart").Enabled);

                Find<Button>(window, "button_stopEvent").PerformClick();
                server.Expect("/end");
            }
        }

        [Fact]
        public void LogPaneTakesLinesFromAnyThread()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                Thread writer = new Thread(() => Logger.WriteLine("from another thread"));
                writer.Start();
                // A Logger line written on a background thread must reach the log pane. Joining
                // after the wait ensures the thread has finished before the window is disposed.
                Wait.Until(() => window.logTextBox.Text.Contains("from another thread"), "not written");
                writer.Join();
            }
        }
    }
}
