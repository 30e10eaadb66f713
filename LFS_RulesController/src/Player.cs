/*
 * Holds a snapshot of one LFS racer built from InSim events. Each UpdateWith overload copies the
 * fields its event carries into private backing fields, and the public properties only read them,
 * so state changes only through these overloads. currentState is derived rather than copied:
 * connection and leave events set Spectating, pit and pitlane events set a state directly, and
 * player and lap events choose InPits or OnTrack from the pit flag. Because each overload
 * overwrites only its own fields, the values are a mix of whichever events arrived last; a
 * connection event renames the player but keeps the car and tyres from the last player event.
 */
using System;
using FullMotion.LiveForSpeed.InSim.Events;
using System.ComponentModel;
using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.Enums;
using LFS_RulesController.Converters;

namespace LFS_RulesController
{
    public class Player
    {
        #region Player
        /// <summary>
        /// Category groups Name, playerID and currentState under "details" in a property grid; the
        /// other properties carry no category.
        /// </summary>
        [Category("details")]
        public string Name { get { return _name; } }
        /// <summary>
        /// _name is written by both the connection event (Playername) and the player event, so
        /// whichever came last wins.
        /// </summary>
        private string _name;

        [Category("details")]
        public byte playerID { get { return _playerID; } }
        /// <summary>
        /// _playerID is set only by the RaceTrackPlayer overload and holds 0 until then.
        /// </summary>
        private byte _playerID;
       
        [Category("details")]
        public PlayerState currentState { get { return _currentState; } }        
        /// <summary>
        /// Until an UpdateWith call sets it, this holds the enum default, InPits, because InPits is
        /// the first member.
        /// </summary>
        private PlayerState _currentState;

        public bool AI { get { return _AI; } }
        private bool _AI;

        public bool AutoClutch { get { return _AutoClutch; } }
        private bool _AutoClutch;
        
        public bool AutoGears { get { return _AutoGears; } }
        private bool _AutoGears;
        
        public string CarName { get { return _CarName; } }
        private string _CarName;
        
        public byte ConnectionID { get { return _ConnectionID; } }
        /// <summary>
        /// _ConnectionID is written by both the connection overload and the player overload.
        /// </summary>
        private byte _ConnectionID;
        
        public bool CustomView { get { return _CustomView; } }
        private bool _CustomView;
        
        public bool GearChangeBlip { get { return _GearChangeBlip; } }
        private bool _GearChangeBlip;
        
        public bool GearChangeCut { get { return _GearChangeCut; } }
        private bool _GearChangeCut;
        
        public decimal HandicapIntakeRestiction { get { return _HandicapIntakeRestiction; } }
        private decimal _HandicapIntakeRestiction;
        
        public byte HandicapMass { get { return _HandicapMass; } }
	    private byte _HandicapMass;
	
        public bool HelpBrake { get { return _HelpBrake; } }
        private bool _HelpBrake;
        
        public bool InPits { get { return _InPits; } }
        /// <summary>
        /// _InPits is refreshed by player and lap events, and those overloads use it to choose
        /// currentState. Pit and pitlane events change currentState without touching it, so the
        /// flag and the state can disagree.
        /// </summary>
        private bool _InPits;
        
        public bool KeyboardNoHelp { get { return _KeyboardNoHelp; } }
        private bool _KeyboardNoHelp;
        
        public bool KeyboardStabilized { get { return _KeyboardStabilized; } }
        private bool _KeyboardStabilized;
        
        public bool Male { get { return _Male; } }
        private bool _Male;
        
        public byte ModelId { get { return _ModelId; } }
        private byte _ModelId;
        
        public bool Mouse { get { return _Mouse; } }
        private bool _Mouse;
        
        public Passengers Passengers { get { return _Passengers; } }
        private Passengers _Passengers;
        
        public string Plate { get { return _Plate; } }
        private string _Plate;
        
        public byte PlayerNumber { get { return _PlayerNumber; } }
        private byte _PlayerNumber;
        
        public bool Remote { get { return _Remote; } }
        private bool _Remote;
        
        public bool Shifter { get { return _Shifter; } }
        private bool _Shifter;
        
        public string Skinname { get { return _Skinname; } }
        private string _Skinname;
        
        public bool SwapSide { get { return _SwapSide; } }
        private bool _SwapSide;

        /// <summary>
        /// Display of Tyres is handed to TyresConverter instead of the default converter.
        /// </summary>
        [TypeConverter(typeof(TyresConverter))]
        public Tyres Tyres { get { return _Tyres; } }
        private Tyres _Tyres;
	
        /// <summary>
        /// _LapsDone, _NumberOfPitstops, _Penalty, _LapTime and _TotalTime are written only by the
        /// lap overload.
        /// </summary>
        public int LapsDone { get { return _LapsDone; } }
        private int _LapsDone;
        
        public int NumberOfPitstops { get { return _NumberOfPitstops; } }
    	private int _NumberOfPitstops;
        
        public Penalty Penalty { get { return _Penalty; } }
        private Penalty _Penalty;
        
        public TimeSpan LapTime { get { return _LapTime; } }
        private TimeSpan _LapTime;
        
        public TimeSpan TotalTime { get { return _TotalTime; } }
        private TimeSpan _TotalTime;
        
        /// <summary>
        /// _IsAdmin, _IsRemote and _Username come only from the connection event; Remote is a
        /// separate flag taken from the player event.
        /// </summary>
        public bool IsAdmin { get { return _IsAdmin; } }
        private bool _IsAdmin;
        
        public bool IsRemote { get { return _IsRemote; } }
        private bool _IsRemote;
        
        public string Username { get { return _Username; } }
	    private string _Username;

        #endregion

        /// <summary>
        /// The possible states for a player.
        /// InPits - the player is in his boxes
        /// InPitlane - the player is on the pitlane
        /// Spectating - the player is not on the track
        /// OnTrack - the player is anywhere on the race track
        /// </summary>
        public enum PlayerState
        {
            InPits, InPitlane, Spectating, OnTrack
        };

        /// <summary>
        /// Every field keeps its default until an UpdateWith call, so string properties read null
        /// at first.
        /// </summary>
        public Player() { }

        #region update
        /// <summary>
        /// Copies the driving aids, the pit flag and the lap and timing totals from a lap event;
        /// car, name and identity fields are left as they were.
        /// </summary>
        public void UpdateWith(RaceTrackPlayerLap l) {

            _AutoClutch = l.Autoclutch;
            _AutoGears = l.AutoGears;
            _CustomView = l.CustomView;
            _GearChangeBlip = l.GearChangeBlip;
            _GearChangeCut = l.GearChangeCut;
            _HelpBrake = l.HelpBrake;
            _InPits = l.InPits;
            _KeyboardNoHelp = l.KeyboardNoHelp;
            _KeyboardStabilized = l.KeyboardStabilized;
            _LapsDone = l.LapsDone;
            _LapTime = l.LapTime;
            _Mouse = l.Mouse;
            _NumberOfPitstops = l.NumberOfPitStops;
            _Penalty = l.Penalty;
            _Shifter = l.Shifter;
            _SwapSide = l.SwapSide;
            _TotalTime = l.TotalTime;

            // This reads the property InPits, which already holds l.InPits from the copy above, so
            // the copy must come first. For example, l.InPits false gives OnTrack even if the
            // player was InPitlane.
            if (InPits) _currentState = PlayerState.InPits;
            else _currentState = PlayerState.OnTrack;
        }

        /// <summary>
        /// Takes identity and admin rights from a connection event and marks the player Spectating,
        /// whatever the earlier state was.
        /// </summary>
        public void UpdateWith(RaceTrackConnection c)
        {
            _ConnectionID = c.ConnectionId;
            _IsAdmin = c.IsAdmin;
            _IsRemote = c.IsRemote;
            _name = c.Playername;
            _Username = c.Username;

            _currentState = PlayerState.Spectating;
        
        }

        /// <summary>
        /// Only the state changes; all other details stay as they were for later reads.
        /// </summary>
        public void UpdateWith(RaceTrackPlayerLeave e)
        {
            _currentState = PlayerState.Spectating;
        }

        /// <summary>
        /// Sets InPits without updating the _InPits flag.
        /// </summary>
        public void UpdateWith(RaceTrackPlayerPits e )
        {
            _currentState = PlayerState.InPits;
        }

        public void UpdateWith(RaceTrackPlayerPitlane e) 
        {
            // Only the two listed event types change the state; any other Pitlane value leaves
            // currentState as it was.
            switch (e.EventType)
            {
                case Pitlane.EnteredPitlane:
                    _currentState = PlayerState.InPitlane;
                    break;
                case Pitlane.LeftPitlane:
                    _currentState = PlayerState.OnTrack;
                    break;
            }
        }

        /// <summary>
        /// Copies the full car and driver setup from a player event. This is the only overload that
        /// sets playerID, AI, car, skin, plate, handicaps, passengers and tyres.
        /// </summary>
        public void UpdateWith(RaceTrackPlayer e)
        {
            _name = e.Playername;
            _playerID = e.PlayerId;
            _AI = e.AI;
            _AutoClutch = e.Autoclutch;
            _AutoGears = e.AutoGears;
            _CarName = e.Carname;
            _ConnectionID = e.ConnectionId;
            _CustomView = e.CustomView;
            _GearChangeBlip = e.GearChangeBlip;
            _GearChangeCut = e.GearChangeCut;
            _HandicapIntakeRestiction = e.HandicapIntakeRestriction;
            _HandicapMass =e.HandicapMass;
            _HelpBrake = e.HelpBrake;
            _InPits = e.InPits;
            _KeyboardNoHelp = e.KeyboardNoHelp;
            _KeyboardStabilized = e.KeyboardStabilized;
            _Male = e.Male;
            _ModelId = e.ModelId;
            _Mouse = e.Mouse;
            _Passengers = e.Passengers;
            _Plate = e.Plate;
            _PlayerNumber = e.PlayerNumber;
            _Remote = e.Remote;
            _Shifter = e.Shifter;
            _Skinname = e.Skinname;
            _SwapSide = e.SwapSide;

            _Tyres = e.Tyres;

            // Same rule as the lap overload: the freshly copied e.InPits picks InPits, otherwise
            // OnTrack, which overrides any pitlane state.
            if (InPits) _currentState = PlayerState.InPits;
            else _currentState = PlayerState.OnTrack;
        }
        #endregion
    }
}
