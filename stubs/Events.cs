// Stands in for the InSim client library: the packets the server reports, as event objects,
// and the delegates that receive them. Each property is one that the program reads; the
// handler fills them from the packet line.
using System;
using FullMotion.LiveForSpeed.InSim.Enums;
using FullMotion.LiveForSpeed.InSim.Events;

namespace FullMotion.LiveForSpeed.InSim.Events
{
    public class State
    {
        public DateTime DateTime { get; internal set; }
        public View InGameCamera { get; internal set; }
        public bool InShiftUMode { get; internal set; }
        public bool IsFollowing { get; internal set; }
        public bool IsHighView { get; internal set; }
        public bool IsIn2DView { get; internal set; }
        public bool IsInFrontEndScreen { get; internal set; }
        public bool IsInGame { get; internal set; }
        public bool IsInMultiplayerMode { get; internal set; }
        public bool IsMuted { get; internal set; }
        public bool IsPaused { get; internal set; }
        public bool IsReplay { get; internal set; }
        public bool IsWindowed { get; internal set; }
        public bool MultiplayerSpeedupOptionOn { get; internal set; }
        public byte NumberOfConnections { get; internal set; }
        public byte NumberOfPlayers { get; internal set; }
        public bool OverridingUserView { get; internal set; }
        public byte PlayersFinished { get; internal set; }
        public byte QualifyingMinutes { get; internal set; }
        public LapInfo RaceLaps { get; internal set; }
        public RaceState RaceState { get; internal set; }
        public float ReplaySpeed { get; internal set; }
        public byte RequestId { get; internal set; }
        public bool ShiftUButtonsHidden { get; internal set; }
        public string ShortTrackName { get; internal set; }
        public byte ViewedPlayerId { get; internal set; }
        public bool Visible { get; internal set; }
        public Weather Weather { get; internal set; }
        public Wind Wind { get; internal set; }
    }

    public class RaceTrackConnection
    {
        public byte ConnectionId { get; internal set; }
        public bool IsAdmin { get; internal set; }
        public bool IsRemote { get; internal set; }
        public string Playername { get; internal set; }
        public string Username { get; internal set; }
    }

    public class RaceTrackConnectionLeave
    {
        public byte ConnectionId { get; internal set; }
    }

    public class RaceTrackPlayer
    {
        public bool AI { get; internal set; }
        public bool Autoclutch { get; internal set; }
        public bool AutoGears { get; internal set; }
        public string Carname { get; internal set; }
        public byte ConnectionId { get; internal set; }
        public bool CustomView { get; internal set; }
        public bool GearChangeBlip { get; internal set; }
        public bool GearChangeCut { get; internal set; }
        public decimal HandicapIntakeRestriction { get; internal set; }
        public byte HandicapMass { get; internal set; }
        public bool HelpBrake { get; internal set; }
        public bool InPits { get; internal set; }
        public bool KeyboardNoHelp { get; internal set; }
        public bool KeyboardStabilized { get; internal set; }
        public bool Male { get; internal set; }
        public byte ModelId { get; internal set; }
        public bool Mouse { get; internal set; }
        public Passengers Passengers { get; internal set; }
        public string Plate { get; internal set; }
        public byte PlayerId { get; internal set; }
        public string Playername { get; internal set; }
        public byte PlayerNumber { get; internal set; }
        public bool Remote { get; internal set; }
        public bool Shifter { get; internal set; }
        public string Skinname { get; internal set; }
        public bool SwapSide { get; internal set; }
        public Tyres Tyres { get; internal set; }
    }

    public class RaceTrackPlayerLeave
    {
        public byte PlayerId { get; internal set; }
    }

    public class RaceTrackPlayerPits
    {
        public byte PlayerId { get; internal set; }
    }

    public class RaceTrackPlayerPitlane
    {
        public byte PlayerId { get; internal set; }
        public Pitlane EventType { get; internal set; }
    }

    public class RaceTrackPlayerPitStopBegin
    {
        public byte PlayerId { get; internal set; }
        public bool FrontWheelsChange { get; internal set; }
        public bool RearWheelsChange { get; internal set; }
        public int LapsDone { get; internal set; }
    }

    public class RaceTrackPlayerPitStopFinish { }

    public class RaceTrackPlayerLap
    {
        public byte PlayerId { get; internal set; }
        public bool Autoclutch { get; internal set; }
        public bool AutoGears { get; internal set; }
        public bool CustomView { get; internal set; }
        public bool GearChangeBlip { get; internal set; }
        public bool GearChangeCut { get; internal set; }
        public bool HelpBrake { get; internal set; }
        public bool InPits { get; internal set; }
        public bool KeyboardNoHelp { get; internal set; }
        public bool KeyboardStabilized { get; internal set; }
        public int LapsDone { get; internal set; }
        public TimeSpan LapTime { get; internal set; }
        public bool Mouse { get; internal set; }
        public int NumberOfPitStops { get; internal set; }
        public Penalty Penalty { get; internal set; }
        public bool Shifter { get; internal set; }
        public bool SwapSide { get; internal set; }
        public TimeSpan TotalTime { get; internal set; }
    }

    public class RaceTrackRaceStart { }

    public class RaceTrackRaceEnd { }
}

namespace FullMotion.LiveForSpeed.InSim.EventHandlers
{
    public delegate void StateEventHandler(InSimHandler sender, State e);
    public delegate void RaceTrackNewConnectionHandler(InSimHandler sender, RaceTrackConnection e);
    public delegate void RaceTrackConnectionLeaveHandler(InSimHandler sender, RaceTrackConnectionLeave e);
    public delegate void RaceTrackPlayerHandler(InSimHandler sender, RaceTrackPlayer e);
    public delegate void RaceTrackPlayerLeaveHandler(InSimHandler sender, RaceTrackPlayerLeave e);
    public delegate void RaceTrackPlayerPitsHandler(InSimHandler sender, RaceTrackPlayerPits e);
    public delegate void RaceTrackPlayerPitlaneHandler(InSimHandler sender, RaceTrackPlayerPitlane e);
    public delegate void RaceTrackPlayerPitStopBeginHandler(InSimHandler sender, RaceTrackPlayerPitStopBegin e);
    public delegate void RaceTrackPlayerPitStopFinishHandler(InSimHandler sender, RaceTrackPlayerPitStopFinish e);
    public delegate void RaceTrackPlayerLapHandler(InSimHandler sender, RaceTrackPlayerLap e);
    public delegate void RaceTrackRaceStartHandler(InSimHandler sender, RaceTrackRaceStart e);
    public delegate void RaceTrackRaceEndHandler(InSimHandler sender, RaceTrackRaceEnd e);
}
