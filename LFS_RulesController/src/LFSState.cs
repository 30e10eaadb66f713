/*
 * Snapshot of the game state taken from a library State packet. The implicit conversion from State
 * builds a new instance and copies each value across. The properties exist so that a property grid
 * can show the snapshot: each is marked read-only for the grid, while the public setters stay
 * usable from code. InsimConnection keeps the latest snapshot and reads `IsInMultiplayerMode` from
 * it.
 */
using System;
using FullMotion.LiveForSpeed.InSim.Events;
using FullMotion.LiveForSpeed.InSim.Enums;
using FullMotion.LiveForSpeed.InSim;
using System.ComponentModel;

namespace LFS_RulesController {
    public class LFSState {
        private DateTime _DateTime;
        private View _InGameCamera;
        private bool _InShiftUMode;
        private bool _IsFollowing;
        private bool _IsHighView;
        private bool _IsIn2DView;
        private bool _IsInFrontEndScreen;
        private bool _IsInGame;
        private bool _IsInMultiplayerMode;
        private bool _IsMuted;
        private bool _IsPaused;
        private bool _IsReplay;
        private bool _IsWindowed;
        private bool _MultiPlayerSpeedupOptionsOn;
        /// <summary>
        /// Backs `NumberOfConnections`; `_QualiMins` likewise backs `QualifyingMinutes`.
        /// </summary>
        private byte _NumberOfCons;
        private byte _NumberOfPlayers;
        private bool _OverridingUserView;
        private byte _PlayersFinished;
        private byte _QualiMins;
        private LapInfo _RaceLaps;
        private RaceState _RaceState;
        private float _ReplaySpeed;
        private byte _RequestID;
        private bool _ShiftUButtonsHidden;
        private string _ShortTrackName;
        private byte _ViewedPlayerId;
        private bool _Visible;
        private Weather _Weather;
        private Wind _Wind;

        /// <summary>
        /// Copies value by value into a new object; two source names differ from the target names
        /// here. State's `MultiplayerSpeedupOptionOn` fills `MultiPlayerSpeedupOptionsOn`, and
        /// `RequestId` fills `RequestID`. A property added to this class stays at its default until
        /// it is also assigned in this initializer.
        /// </summary>
        public static implicit operator LFSState(State e) {
            return new LFSState() {
                DateTime = e.DateTime,
                InGameCamera = e.InGameCamera,
                InShiftUMode = e.InShiftUMode,
                IsFollowing = e.IsFollowing,
                IsHighView = e.IsHighView,
                IsIn2DView = e.IsIn2DView,
                IsInFrontEndScreen = e.IsInFrontEndScreen,
                IsInGame = e.IsInGame,
                IsInMultiplayerMode = e.IsInMultiplayerMode,
                IsMuted = e.IsMuted,
                IsPaused = e.IsPaused,
                IsReplay = e.IsReplay,
                IsWindowed = e.IsWindowed,
                MultiPlayerSpeedupOptionsOn = e.MultiplayerSpeedupOptionOn,
                NumberOfConnections = e.NumberOfConnections,
                NumberOfPlayers = e.NumberOfPlayers,
                OverridingUserView = e.OverridingUserView,
                PlayersFinished = e.PlayersFinished,
                QualifyingMinutes = e.QualifyingMinutes,
                RaceLaps = e.RaceLaps,
                RaceState = e.RaceState,
                ReplaySpeed = e.ReplaySpeed,
                RequestID = e.RequestId,
                ShiftUButtonsHidden = e.ShiftUButtonsHidden,
                ShortTrackName = e.ShortTrackName,
                ViewedPlayerId = e.ViewedPlayerId,
                Visible = e.Visible,
                Weather = e.Weather,
                Wind = e.Wind
            };
        }

        /// <summary>
        /// The ReadOnly attribute only stops editing in the property grid. Code can still assign
        /// through the setter, which the conversion above relies on.
        /// </summary>
        [ReadOnly(true)]
        public DateTime DateTime {
            get { return _DateTime; }
            set { _DateTime = value; }
        }

        [ReadOnly(true)]
        public View InGameCamera {
            get { return _InGameCamera; }
            set { _InGameCamera = value; }
        }

        [ReadOnly(true)]
        public bool InShiftUMode {
            get { return _InShiftUMode; }
            set { _InShiftUMode = value; }
        }

        [ReadOnly(true)]
        public bool IsFollowing {
            get { return _IsFollowing; }
            set { _IsFollowing = value; }
        }

        [ReadOnly(true)]
        public bool IsHighView {
            get { return _IsHighView; }
            set { _IsHighView = value; }
        }

        [ReadOnly(true)]
        public bool IsIn2DView {
            get { return _IsIn2DView; }
            set { _IsIn2DView = value; }
        }

        [ReadOnly(true)]
        public bool IsInFrontEndScreen {
            get { return _IsInFrontEndScreen; }
            set { _IsInFrontEndScreen = value; }
        }

        [ReadOnly(true)]
        public bool IsInGame {
            get { return _IsInGame; }
            set { _IsInGame = value; }
        }

        /// <summary>
        /// InsimConnection's own `IsInMultiplayerMode` returns this value whenever a snapshot
        /// exists.
        /// </summary>
        [ReadOnly(true)]
        public bool IsInMultiplayerMode {
            get { return _IsInMultiplayerMode; }
            set { _IsInMultiplayerMode = value; }
        }

        [ReadOnly(true)]
        public bool IsMuted {
            get { return _IsMuted; }
            set { _IsMuted = value; }
        }

        [ReadOnly(true)]
        public bool IsPaused {
            get { return _IsPaused; }
            set { _IsPaused = value; }
        }

        [ReadOnly(true)]
        public bool IsReplay {
            get { return _IsReplay; }
            set { _IsReplay = value; }
        }

        [ReadOnly(true)]
        public bool IsWindowed {
            get { return _IsWindowed; }
            set { _IsWindowed = value; }
        }

        [ReadOnly(true)]
        public bool MultiPlayerSpeedupOptionsOn {
            get { return _MultiPlayerSpeedupOptionsOn; }
            set { _MultiPlayerSpeedupOptionsOn = value; }
        }

        /// <summary>
        /// Held in a byte, so the count is limited to 0 through 255; the same limit applies to the
        /// other byte properties.
        /// </summary>
        [ReadOnly(true)]
        public byte NumberOfConnections {
            get { return _NumberOfCons; }
            set { _NumberOfCons = value; }
        }

        [ReadOnly(true)]
        public byte NumberOfPlayers {
            get { return _NumberOfPlayers; }
            set { _NumberOfPlayers = value; }
        }

        [ReadOnly(true)]
        public bool OverridingUserView {
            get { return _OverridingUserView; }
            set { _OverridingUserView = value; }
        }

        [ReadOnly(true)]
        public byte PlayersFinished {
            get { return _PlayersFinished; }
            set { _PlayersFinished = value; }
        }

        /// <summary>
        /// Copied from State's `QualifyingMinutes` into the `_QualiMins` field.
        /// </summary>
        [ReadOnly(true)]
        public byte QualifyingMinutes {
            get { return _QualiMins; }
            set { _QualiMins = value; }
        }

        /// <summary>
        /// The ExpandableObjectConverter lets the grid unfold the LapInfo value into its own
        /// sub-rows instead of showing it as one line of text.
        /// </summary>
        [ReadOnly(true), Browsable(true), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public LapInfo RaceLaps {
            get { return _RaceLaps; }
            set { _RaceLaps = value; }
        }

        [ReadOnly(true)]
        public RaceState RaceState {
            get { return _RaceState; }
            set { _RaceState = value; }
        }

        /// <summary>
        /// A float taken unchanged from the packet; no range is enforced here.
        /// </summary>
        [ReadOnly(true)]
        public float ReplaySpeed {
            get { return _ReplaySpeed; }
            set { _ReplaySpeed = value; }
        }

        /// <summary>
        /// The source property is spelled `RequestId`; the value is copied without change.
        /// </summary>
        [ReadOnly(true)]
        public byte RequestID {
            get { return _RequestID; }
            set { _RequestID = value; }
        }

        [ReadOnly(true)]
        public bool ShiftUButtonsHidden {
            get { return _ShiftUButtonsHidden; }
            set { _ShiftUButtonsHidden = value; }
        }

        /// <summary>
        /// No check is made here; whatever string the packet carried, including null, is stored.
        /// </summary>
        [ReadOnly(true)]
        public string ShortTrackName {
            get { return _ShortTrackName; }
            set { _ShortTrackName = value; }
        }

        [ReadOnly(true)]
        public byte ViewedPlayerId {
            get { return _ViewedPlayerId; }
            set { _ViewedPlayerId = value; }
        }

        [ReadOnly(true)]
        public bool Visible {
            get { return _Visible; }
            set { _Visible = value; }
        }

        [ReadOnly(true)]
        public Weather Weather {
            get { return _Weather; }
            set { _Weather = value; }
        }

        [ReadOnly(true)]
        public Wind Wind {
            get { return _Wind; }
            set { _Wind = value; }
        }

    }
}
