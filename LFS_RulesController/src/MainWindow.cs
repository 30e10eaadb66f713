/*
 * Connects a Windows Forms window to an InsimConnection and to a RaceEvent built on that same
 * connection. The constructor creates both objects, sends log output to the bottom text box and
 * subscribes handlers to their callbacks; Load then binds the property grids and disables every
 * race and event button. Connecting through button_connect_Click enables the race buttons. The
 * event buttons follow an init, run, next-part, stop order, with each step enabling the next.
 * Player callbacks rebuild or regroup the players list, and each item's Tag holds an index into
 * insimCon.PlayerList, which is read back when a player is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Utils.Logging;
using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.Exceptions;

namespace LFS_RulesController
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Shared with RaceEvent, which receives it in the constructor; all handlers below read its
        /// state and PlayerList.
        /// </summary>
        public InsimConnection insimCon = null;

        public RaceEvent RaceEvent;

        public MainWindow()
            : base()
        {
            InitializeComponent();
            // InitializeComponent must run first, because logTextBox, which the log channel below
            // writes into, is created there.
            insimCon = new InsimConnection("127.0.0.1", 30000, "LFS_RC v0.1a", "");

            // Registers the "mainLog" channel that writes into logTextBox; Logger.WriteLine calls
            // in this class go through the logger's default channel.
            Logger.addChannel("mainLog", true, new TextBoxWriter(logTextBox));

            Logger.WriteLine("LiveForSpeed RulesController by rcdev");

            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;

            insimCon.OnConnect += new InsimConnection.OnConnectHandler(insim_OnConnect);
            insimCon.OnDisconnect += new InsimConnection.OnDisconnectHandler(insim_OnDisconnect);

            insimCon.OnLFSStateChanged += new InsimConnection.OnLFSStateChangedHandler(insim_OnLFSStateChanged);

            insimCon.OnPlayerListChanged += new InsimConnection.OnPlayerListChangedHandler(insim_OnPlayerListChanged);
            insimCon.OnPlayerDataUpdate += new InsimConnection.OnPlayerDataUpdateHandler(insim_OnPlayerDataUpdate);

            // RaceEvent is created after insimCon because it takes the connection. Subscribing
            // raceEventPartStart keeps the label and the running-part grid in step whenever a part
            // starts.
            this.RaceEvent = new RaceEvent(this.insimCon);
            this.RaceEvent.OnRaceEventPartStart += new RaceEventPart.OnRaceEventPartStartHandler(raceEventPartStart);
        }

        /// <summary>
        /// Until a player is selected, the player grid shows a freshly constructed Player. The
        /// event and race buttons stay disabled until button_connect_Click enables them after
        /// connecting.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            this.propertyGrid_serverInfos.SelectedObject = this.insimCon;
            this.propertyGrid_player.SelectedObject = new Player();
            propertyGrid_raceEvent.SelectedObject = this.RaceEvent;
            button_endRace.Enabled = false;
            button_initEvent.Enabled = false;
            button_startQuali.Enabled = false;
            button_startRace.Enabled = false;
            button_initEvent.Enabled = false;

            button_nextRaceEventPart.Enabled = false;
            button_runEvent.Enabled = false;
            button_stopEvent.Enabled = false;

        }

        private void insim_OnConnect()
        {
            // Asks for race information right after connecting so the server grid gets filled; the
            // menu items then swap their enabled states.
            insimCon.requestRaceInfos();

            this.connectToolStripMenuItem.Enabled = false;
            this.disconnectToolStripMenuItem.Enabled = true;
        }

        private void insim_OnDisconnect()
        {
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            Logger.WriteLine("connection to LFS closed!");
            // Clearing the items also drops their index Tags, so no selection can later index into
            // an outdated PlayerList.
            listView_players.Items.Clear();
            propertyGrid_player.SelectedObject = null;
        }

        /// <summary>
        /// Rebuilds every item from PlayerList instead of patching it, so the Tag indexes always
        /// match the current list order.
        /// </summary>
        private void insim_OnPlayerListChanged()
        {
            listView_players.Items.Clear();
            foreach (Player p in insimCon.PlayerList)
            {
                ListViewItem e = new ListViewItem();
                string pname = p.Name;
                // Only the display text is cleaned: each of ^1 through ^9 becomes a space, so
                // "^1Max^7R" shows as " Max R". The item Name keeps the raw name, because
                // insim_OnPlayerDataUpdate looks items up by that key.
                pname = pname.Replace("^1", " ");
                pname = pname.Replace("^2", " ");
                pname = pname.Replace("^3", " ");
                pname = pname.Replace("^4", " ");
                pname = pname.Replace("^5", " ");
                pname = pname.Replace("^6", " ");
                pname = pname.Replace("^7", " ");
                pname = pname.Replace("^8", " ");
                pname = pname.Replace("^9", " ");
                e.Text = pname;
                e.Name = p.Name;
                if (p.AI) e.ForeColor = Color.Blue;
                // The admin check runs after the AI check, so an admin that is also AI shows red.
                if (p.IsAdmin) e.ForeColor = Color.Red;
                // This switch has no InPitlane case, so such players go to the spectators group
                // until an update for them regroups the item.
                switch (p.currentState)
                {
                    case Player.PlayerState.OnTrack:
                        e.Group = listView_players.Groups["listViewGroup_ontrack"];
                        break;
                    case Player.PlayerState.InPits:
                        e.Group = listView_players.Groups["listViewGroup_inPits"];
                        break;
                    case Player.PlayerState.Spectating:
                        e.Group = listView_players.Groups["listViewGroup_spectating"];
                        break;
                    default: 
                        e.Group = listView_players.Groups["listViewGroup_spectating"];
                        break;
                }

                // The index stays valid only until the list changes again, which triggers a full
                // rebuild.
                e.Tag = insimCon.PlayerList.IndexOf(p);
                listView_players.Items.Add(e);
            }
        }

        /// <summary>
        /// Updates one existing item in place. The fore color is only ever set to blue or red here,
        /// never reset, so a player who loses admin status keeps the red color until the next
        /// rebuild.
        /// </summary>
        private void insim_OnPlayerDataUpdate(Player p)
        {
            // Items are matched by their Name, which is the player name as sent; with two
            // players of the same name the first matching item is the one updated.
            ListViewItem e = listView_players.Items[p.Name];
            // If no item has that name, only a log line is written and the update is dropped.
            if (e != null)
            {
                if (p.AI) e.ForeColor = Color.Blue;
                if (p.IsAdmin) e.ForeColor = Color.Red;
                switch (p.currentState)
                {
                    case Player.PlayerState.OnTrack:
                        e.Group = listView_players.Groups["listViewGroup_ontrack"];
                        break;
                    case Player.PlayerState.InPits:
                        e.Group = listView_players.Groups["listViewGroup_inPits"];
                        break;
                    case Player.PlayerState.InPitlane:
                        e.Group = listView_players.Groups["listViewGroup_inPitlane"];
                        break;
                    case Player.PlayerState.Spectating:
                        e.Group = listView_players.Groups["listViewGroup_spectating"];
                        break;

                    default:
                        e.Group = listView_players.Groups["listViewGroup_spectating"];
                        break;
                }
            }
            else Logger.WriteLine("scheiße");
        }

        private void insim_OnConnectionInfoChanged()
        {
            propertyGrid_serverInfos.Refresh();
            Logger.WriteLine("new connection infos");
        }

        private void insim_OnLFSStateChanged()
        {
            // The server grid is bound to insimCon, so Refresh re-reads its current property
            // values.
            propertyGrid_serverInfos.Refresh();
            Logger.WriteLine("new LFS state infos");
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both menu items delegate to button_connect_Click, which toggles according to the
            // current connection state rather than the item clicked; they differ only in which log
            // channel they set as the default first.
            Logger.setDefaultChannel("connectLog");
            button_connect_Click(sender, e);
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.setDefaultChannel("mainLog");
            button_connect_Click(sender, e);
        }

        /// <summary>
        /// The text and button states change only after enable or disable returns, so if enable
        /// throws, the UI stays as it was. Run, next and stop remain disabled in both branches
        /// until an event is initialised.
        /// </summary>
        private void button_connect_Click(object sender, EventArgs e)
        {
            try
            {
                if (!insimCon.isConnected())
                {
                    insimCon.enable();
                    button_connect.Text = "disconnect";
                    button_endRace.Enabled = true;
                    button_initEvent.Enabled = true;
                    button_startQuali.Enabled = true;
                    button_startRace.Enabled = true;
                    button_initEvent.Enabled = true;

                    button_nextRaceEventPart.Enabled = false;
                    button_runEvent.Enabled = false;
                    button_stopEvent.Enabled = false;
                }
                else
                {
                    insimCon.disable();
                    propertyGrid_serverInfos.Refresh();
                    button_connect.Text = "connect";
                    button_endRace.Enabled = false;
                    button_initEvent.Enabled = false;
                    button_startQuali.Enabled = false;
                    button_startRace.Enabled = false;
                    button_initEvent.Enabled = false;

                    button_nextRaceEventPart.Enabled = false;
                    button_runEvent.Enabled = false;
                    button_stopEvent.Enabled = false;
                }

            }
            catch (InSimHandlerException iex)
            {
                // GetType is compared exactly, so a subclass of ConnectionFailed or NoVersion
                // falls into the last branch. Only the two named cases are absorbed after logging;
                // every other handler exception is logged and rethrown.
                if (iex.GetType() == typeof(InSimHandlerException.ConnectionFailed))
                {
                    Logger.WriteLine("unable to connect to LFS, sure you init the insim in LFS ?");
                }
                else if (iex.GetType() == typeof(InSimHandlerException.NoVersion))
                {
                    Logger.WriteLine("unknown LFS version!");
                }
                else 
                {
                    Logger.WriteLine("error while connecting to LFS ...");
                    throw;
                }
            }
        }

        private void listView_players_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the selection changes, the handler can run with nothing selected, for example
            // during a deselect; without this return, SelectedItems[0] would throw.
            if (listView_players.SelectedItems.Count == 0) return;

            ListViewItem lvi = listView_players.SelectedItems[0];
            // The Tag set in insim_OnPlayerListChanged is an int index into PlayerList, so the
            // unboxing cast holds for items built there.
            int i = (int)lvi.Tag;

            Logger.WriteLine(i.ToString());

            propertyGrid_player.SelectedObject = this.insimCon.PlayerList[i];
            propertyGrid_player.Refresh();

        }

        private void button_startRace_Click(object sender, EventArgs e)
        {
            // The three race buttons send text commands through the InSim handler; only
            // button_connect_Click enables them, after a connect attempt succeeds.
            insimCon.insimHandler.SendMessage("/restart");
        }

        private void button_endRace_Click(object sender, EventArgs e)
        {
            insimCon.insimHandler.SendMessage("/end");
        }

        private void button_startQuali_Click(object sender, EventArgs e)
        {
            insimCon.insimHandler.SendMessage("/qualify");
        }

        private void button_runEvent_Click(object sender, EventArgs e)
        {
            // Start must run before NextPart and RunningPart are read, so both reflect the started
            // event. If no part follows, the next button is disabled and the label says so.
            RaceEvent.Start();
            RaceEventPart nextEventPart = this.RaceEvent.NextPart;
            button_nextRaceEventPart.Enabled = true;
            button_runEvent.Enabled = false;
            button_stopEvent.Enabled = true;
            button_initEvent.Enabled = false;
            if (nextEventPart != null)
            {
                label_nextRaceEventPartName.Text = nextEventPart.Name;
                button_nextRaceEventPart.Enabled = true;
            }
            else
            {
                label_nextRaceEventPartName.Text = "this is the last eventpart";
                button_nextRaceEventPart.Enabled = false;
            }
            propertyGrid_runningEventPart.SelectedObject = this.RaceEvent.RunningPart;
        }

        private void button_nextRaceEventPart_Click(object sender, EventArgs e)
        {
            // Only the grid is rebound here. The label and the next button are set in
            // raceEventPartStart when the event raises OnRaceEventPartStart.
            RaceEvent.StartNextEventPart();
            propertyGrid_runningEventPart.SelectedObject = this.RaceEvent.RunningPart;
        }

        /// <summary>
        /// sender is the part that just started, and the grid shows it directly. With no further
        /// part, the next button is disabled so the sequence cannot go past the last part.
        /// </summary>
        private void raceEventPartStart(RaceEventPart sender)
        {
            RaceEventPart nextEventPart = this.RaceEvent.NextPart;
            if (nextEventPart != null)
            {
                label_nextRaceEventPartName.Text = nextEventPart.Name;
                button_nextRaceEventPart.Enabled = true;
            }
            else
            {
                label_nextRaceEventPartName.Text = "this is the last eventpart";
                button_nextRaceEventPart.Enabled = false;
            }
            propertyGrid_runningEventPart.SelectedObject = sender;
            propertyGrid_runningEventPart.Update();
        }

        private void button_initEvent_Click(object sender, EventArgs e)
        {
            // After Init only run is enabled, so run must come before next or stop. The label
            // shows "ERROR" when Init leaves no part to start.
            RaceEvent.Init();
            button_nextRaceEventPart.Enabled = false;
            button_runEvent.Enabled = true;
            button_stopEvent.Enabled = false;
            button_initEvent.Enabled = false;
            RaceEventPart nextEventPart = this.RaceEvent.NextPart;
            if (nextEventPart != null){
                label_nextRaceEventPartName.Text = nextEventPart.Name;
            }else{
                label_nextRaceEventPartName.Text = "ERROR";
            }
        }

        private void button_stopEvent_Click(object sender, EventArgs e)
        {
            RaceEvent.Stop();
            // Only init is re-enabled; the run, next and stop buttons keep their states until the
            // next init or a reconnect.
            button_initEvent.Enabled = true;
        }
    }
}
