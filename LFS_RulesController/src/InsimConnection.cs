/*
 * Wraps one InSimHandler and keeps a PlayerList in step with what it reports. The constructor only
 * stores settings, forces TCP and subscribes the private handlers below. `enable` copies the
 * settings into the handler's configuration and opens it, and `disable` closes it and clears the
 * cached state and players. Connection, player, pit and lap events update the list and are passed
 * on. Membership changes raise `OnPlayerListChanged`, and changes to a known player raise
 * `OnPlayerDataUpdate` with that player. State packets replace the cached LFSState snapshot.
 */
using System;
using System.Collections.Generic;
using FullMotion.LiveForSpeed.InSim.Events;
using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.Enums;
using Utils.Logging;
using System.ComponentModel;
using LFS_RulesController.Converters;

namespace LFS_RulesController
{
    public class InsimConnection
    {

        public delegate void OnConnectHandler();
        public event OnConnectHandler OnConnect;
        public delegate void OnDisconnectHandler();
        public event OnDisconnectHandler OnDisconnect;
        public delegate void OnPlayerListChangedHandler();
        public event OnPlayerListChangedHandler OnPlayerListChanged;
        public delegate void OnLFSStateChangedHandler();
        public event OnLFSStateChangedHandler OnLFSStateChanged;
        public delegate void OnPlayerDataUpdateHandler(Player updatedPlayer);
        public event OnPlayerDataUpdateHandler OnPlayerDataUpdate;
        /// <summary>
        /// This list is filled only by the handlers below and emptied by `disable`. Rules read it
        /// through `PlayerList` to map packet IDs to players.
        /// </summary>
        private PlayerList _playerList = new PlayerList();
        private InSimHandler _insimHandler;
        private string m_hostIP = "127.0.0.1";
        private string _adminPW = "";
        private int _port = 30000;
        /// <summary>
        /// A public field hidden from the grid; `enable` hands it to the handler as ProgramName.
        /// </summary>
        [Browsable(false)]
        public string serviceName = "InsimCon_ixsazo";
        /// <summary>
        /// Stays null until the first state packet arrives, and is set back to null by `disable`.
        /// </summary>
        private LFSState _lfsState;

        /// <summary>
        /// The settings are assigned through the properties and only stored here. Nothing reaches
        /// the handler configuration until `enable`. The handler subscriptions are made once, for
        /// the lifetime of this object.
        /// </summary>
        public InsimConnection(string host, int port, string serviceName, string password)
        {
            _insimHandler = new InSimHandler();
            hostIP = host;
            this.port = port;
            this.serviceName = serviceName;
            adminPassword = password;
            _insimHandler.Configuration.UseTCP = true;
            _insimHandler.Configuration.TrackingInterval = 150;
            _insimHandler.LFSState += new FullMotion.LiveForSpeed.InSim.EventHandlers.StateEventHandler(handler_LFSState);
            _insimHandler.RaceTrackConnection += new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackNewConnectionHandler(handler_RaceTrackNewConnection);
            _insimHandler.RaceTrackConnectionLeave += new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackConnectionLeaveHandler(handler_RaceTrackConnectionLeave);
            _insimHandler.RaceTrackPlayer += new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerHandler(handler_RaceTrackPlayer);
            _insimHandler.RaceTrackPlayerLeave += new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerLeaveHandler(handler_RaceTrackPlayerLeave);
            _insimHandler.RaceTrackPlayerPits += new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitsHandler(handler_RaceTrackPlayerPits);
            _insimHandler.RaceTrackPlayerPitlane += new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitlaneHandler(handler_RaceTrackPlayerPitlane);
            _insimHandler.RaceTrackPlayerLap += new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerLapHandler(handler_RaceTrackPlayerLap);

        }
        /// <summary>
        /// These settings are read only inside `enable`. A change made while connected is applied
        /// only after `disable` and another `enable`.
        /// </summary>
        [Category("settings"), Browsable(true)]
        public string adminPassword
        {
            get { return _adminPW; }
            set { _adminPW = value; }
        }
        [Category("settings"), Browsable(true)]
        public int port
        {
            get { return _port; }
            set
            {
                _port = value;
            }
        }

        [Browsable(true), Category("settings")]
        public string hostIP
        {
            get { return m_hostIP; }
            set
            {
                if (value.GetType() == typeof(String))
                {
                    m_hostIP = value;
                }
                else
                {
                    throw new Exception("Invalid Type Exception");
                }
            }
        }
       
        [Browsable(false)]
        public PlayerList PlayerList {
            get {
                return _playerList;
            }
        }

        [Browsable(true), Category("infos"), TypeConverter(typeof(LFSStateConverter)), ReadOnly(true)]
        public LFSState LFSState
        {
            get
            {
                return _lfsState;
            }
        }

        /// <summary>
        /// Reports false before any state packet has arrived and after `disable`, instead of
        /// failing on the null snapshot.
        /// </summary>
        public bool IsInMultiplayerMode
        {
            get
            {
                if (_lfsState == null)
                    return false;
                else
                    return _lfsState.IsInMultiplayerMode;
            }
        }

        /// <summary>
        /// Exposed so that rules can attach their own handlers to the library events and send
        /// messages through the same open handler.
        /// </summary>
        [Browsable(false)]
        public InSimHandler insimHandler {
            get { return _insimHandler; }
        }

        /// <summary>
        /// The configuration is overwritten before the open check. A second call on an open handler
        /// therefore still changes the configuration, then throws. On success, `OnConnect` fires
        /// after `Initialize` returns.
        /// </summary>
        public void enable()
        {
            _insimHandler.Configuration.ProgramName = serviceName;
            _insimHandler.Configuration.LFSHost = hostIP;
            _insimHandler.Configuration.LFSHostPort = port;
            _insimHandler.Configuration.Local = true;
            _insimHandler.Configuration.AdminPass = adminPassword;

            if (_insimHandler.State == InSimHandler.HandlerState.Open)
            {
                throw new InvalidOperationException("InsimConnection cannot be established multiple times");
            }
            _insimHandler.Initialize();
            if (OnConnect != null)
                OnConnect();
            
        }

        /// <summary>
        /// Nothing is returned here. Whatever the handler raises in reply reaches the subscribed
        /// handlers below, which update the player list and state.
        /// </summary>
        public void requestRaceInfos()
        {
            _insimHandler.RequestConnectionInfo();
            _insimHandler.RequestState();
            _insimHandler.RequestPlayerInfo();
        }

        /// <summary>
        /// Does nothing unless the handler is open. `OnDisconnect` listeners run after the state is
        /// cleared but while the player list is still filled; the list is emptied only afterwards.
        /// </summary>
        public void disable()
        {
            if (_insimHandler.State == InSimHandler.HandlerState.Open)
            {
                _insimHandler.Close();
                _lfsState = null;
                if (OnDisconnect != null)
                    OnDisconnect();
                _playerList.Clear();
            }
        }

        public bool isConnected()
        {
            if (_insimHandler.State == InSimHandler.HandlerState.Open)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// A new Player is added when no entry has this connection ID, or when the entry's name
        /// differs from the packet's name. If an entry with the same ID and name already exists,
        /// nothing changes and no event is raised.
        /// </summary>
        private void handler_RaceTrackNewConnection(InSimHandler sender, RaceTrackConnection e)
        {
            Player playerTocheck = _playerList.getPlayerByConnectionID(e.ConnectionId);

            if (playerTocheck == null || playerTocheck.Name != e.Playername)
            {
                playerTocheck = new Player();
                playerTocheck.UpdateWith(e);
                _playerList.Add(playerTocheck);

                if (OnPlayerListChanged != null)
                    OnPlayerListChanged();
            }
        }

        /// <summary>
        /// `OnPlayerListChanged` is raised whether or not a player was found for the connection ID.
        /// </summary>
        private void handler_RaceTrackConnectionLeave(InSimHandler sender, RaceTrackConnectionLeave e)
        {
            Player player = _playerList.getPlayerByConnectionID(e.ConnectionId);
            _playerList.Remove(player);
            if (OnPlayerListChanged != null)
                OnPlayerListChanged();
        }

        /// <summary>
        /// The assignment goes through LFSState's implicit conversion. Each packet builds a new
        /// snapshot that replaces the previous one rather than changing it in place.
        /// </summary>
        private void handler_LFSState(InSimHandler sender, State e) {
            _lfsState = e;
            if (OnLFSStateChanged != null)
                OnLFSStateChanged();
        }

        /// <summary>
        /// This handler looks the player up by name, while the per-player handlers below use the
        /// player ID. A name that is not yet listed is logged and added, and raises
        /// `OnPlayerListChanged`. A known name is updated and raises `OnPlayerDataUpdate` instead.
        /// </summary>
        private void handler_RaceTrackPlayer(InSimHandler sender, RaceTrackPlayer e)
        {
            Player player = _playerList.getPlayerByName(e.Playername);
            if (player == null)
            {
                Logger.WriteLine(e.Playername.ToString());
                player = new Player();
                player.UpdateWith(e);
                _playerList.Add(player);

                if (OnPlayerListChanged != null)
                    OnPlayerListChanged();
            }
            else{
                player.UpdateWith(e);
                if (OnPlayerDataUpdate != null)
                    OnPlayerDataUpdate(player);
            }
        }
        //Will called when a player leaves the race and goes back to spectator mode, updates the players data
        private void handler_RaceTrackPlayerLeave(InSimHandler sender, RaceTrackPlayerLeave e)
        {
            // Packets for a player ID not in the list are dropped without raising any event; the
            // same holds for the pit, pitlane and lap handlers.
            Player player = _playerList.getPlayerByID(e.PlayerId);
            if (player == null) return;
            player.UpdateWith(e);
           
            if (OnPlayerDataUpdate != null)
                OnPlayerDataUpdate(player);
        }
        // Will called when a player enters / leaves the pits
        private void handler_RaceTrackPlayerPits(InSimHandler sender, RaceTrackPlayerPits e)
        {
            Player player = _playerList.getPlayerByID(e.PlayerId);
            if (player == null) return;
            player.UpdateWith(e);
            if (OnPlayerDataUpdate != null)
                OnPlayerDataUpdate(player);
        }
        // Will called when a player enters / leaves the pitlane
        private void handler_RaceTrackPlayerPitlane(InSimHandler sender, RaceTrackPlayerPitlane e)
        {
            Player player = _playerList.getPlayerByID(e.PlayerId);
            if (player == null) return;
            player.UpdateWith(e);
            if (OnPlayerDataUpdate != null)
                OnPlayerDataUpdate(player);
        }
        // Will called when a player completes a lap
        private void handler_RaceTrackPlayerLap(InSimHandler sender, RaceTrackPlayerLap e)
        {
            Player player = _playerList.getPlayerByID(e.PlayerId);
            if (player == null) return;
            player.UpdateWith(e);
            if (OnPlayerDataUpdate != null)
                OnPlayerDataUpdate(player);
        }
    }
}
