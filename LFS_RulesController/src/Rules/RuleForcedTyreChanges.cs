/*
 * Rule that counts, per player, the pit stops in which both front and rear tyres were changed. Any
 * pit stop without a full change is reported through `callNewViolationHandlers`. It works only
 * between `activate` and `deactivate`, which attach and detach its handlers on the connection's
 * InSimHandler. Players are resolved through the connection's PlayerList, and packets for unknown
 * IDs are ignored. On entering the pitlane a reminder is sent to the player, and it is cleared
 * when they leave.
 */
using System.Collections.Generic;
using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.Events;
using LFS_RulesController.Collections;
using LFS_RulesController.Rules;
using System.ComponentModel;

namespace LFS_RulesController.Rules
{
    [TypeConverter(typeof(LFS_RulesController.Converters.RuleConverter))]
    public class RuleForcedTyreChanges : Rule
    {
        private bool _forcedTyreChange;
        private int _numberOfForcedTyreChanges;
        /// <summary>
        /// Keyed by the Player object taken from the connection's list; a player gets an entry only
        /// after their first full tyre change.
        /// </summary>
        private Dictionary<Player, int> _playersNumsOfTyreChanges = new Dictionary<Player, int>();
        private FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitlaneHandler _pitlaneHandler;
        private FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitStopBeginHandler _pitStopBeginHandler;
        private FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitStopFinishHandler _pitStopFinishHandler;

        /// <summary>
        /// Defaults are a forced change and a count of 2. The handler delegates are built once and
        /// stored, so `activate` and `deactivate` add and remove the same delegate objects.
        /// </summary>
        public RuleForcedTyreChanges(InsimConnection insimCon)
            : base(insimCon)
        {
            _forcedTyreChange = true;
            _numberOfForcedTyreChanges = 2;
            Name = "ForcedTyresChangeRule";

            _pitlaneHandler = new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitlaneHandler(insim_RaceTrackPlayerPitlane);
            _pitStopBeginHandler = new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitStopBeginHandler(insim_RaceTrackPlayerPitStopBegin);
            _pitStopFinishHandler = new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackPlayerPitStopFinishHandler(insim_RaceTrackPlayerPitStopFinish);


        }

        public bool ForcedTyreChange
        {
            get
            {
                return _forcedTyreChange;
            }
            set
            {
                _forcedTyreChange = value;
            }
        }

        public int NumberOfForcedTyreChanges
        {
            get
            {
                return _numberOfForcedTyreChanges;
            }
            set
            {
                _numberOfForcedTyreChanges = value;
            }
        }

        /// <summary>
        /// The pitlane and pit stop handlers are attached. Every activate must be paired with one
        /// deactivate, because activating twice subscribes them twice and a single removal detaches
        /// only one copy.
        /// </summary>
        public override void activate()
        {
            _insimCon.insimHandler.RaceTrackPlayerPitlane += _pitlaneHandler;
            _insimCon.insimHandler.RaceTrackPlayerPitStopBegin += _pitStopBeginHandler;
            // The announcement goes to the game as a host message through the connection's open
            // handler.
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: ForcedTyreChangesRule active");
        }
        public override void deactivate()
        {
            _insimCon.insimHandler.RaceTrackPlayerPitlane -= _pitlaneHandler;
            _insimCon.insimHandler.RaceTrackPlayerPitStopBegin -= _pitStopBeginHandler;

            _insimCon.insimHandler.SendMessage("/msg LFS_RC: ForcedTyreChangesRule deactivated");
        }

        /// <summary>
        /// For example, a first stop changing all four tyres stores 1 for that player. A second
        /// stop changing only the fronts raises a violation with the stop's lap count, and the
        /// stored count stays at 1.
        /// </summary>
        private void insim_RaceTrackPlayerPitStopBegin(InSimHandler sender, RaceTrackPlayerPitStopBegin e)
        {
            Player player = _insimCon.PlayerList.getPlayerByID(e.PlayerId);
            if (player == null) return;
            int numberOfTyreChanges = 0;
            if (_playersNumsOfTyreChanges.ContainsKey(player))
                numberOfTyreChanges = _playersNumsOfTyreChanges[player];

            if (e.FrontWheelsChange && e.RearWheelsChange)
            {
               
                numberOfTyreChanges++;
                _playersNumsOfTyreChanges[player] = numberOfTyreChanges;
            }
            else
            {
                RuleViolation violation = new RuleViolation();
                violation.Player = player;
                violation.ViolatedRule = this;
                violation.Lap = e.LapsDone;
                callNewViolationHandlers(violation);
            }
        }

        private void insim_RaceTrackPlayerPitStopFinish(InSimHandler sender, RaceTrackPlayerPitStopFinish e)
        {

        }

        /// <summary>
        /// On entering the pitlane, `/rcm` sets the race control message text and `/rcm_ply` shows
        /// it to that player by name. Leaving sends `/rcc_ply`, which clears it for the player;
        /// other pitlane event types send nothing.
        /// </summary>
        private void insim_RaceTrackPlayerPitlane(InSimHandler sender, RaceTrackPlayerPitlane e)
        {
            Player player = _insimCon.PlayerList.getPlayerByID(e.PlayerId);
            if (player == null) return;
            switch (e.EventType)
            {
                case FullMotion.LiveForSpeed.InSim.Enums.Pitlane.EnteredPitlane:
                    _insimCon.insimHandler.SendMessage("/rcm REMEMBER CHANGING TYRES!!!");
                    _insimCon.insimHandler.SendMessage("/rcm_ply " + player.Name.ToString());
                    break;
                case FullMotion.LiveForSpeed.InSim.Enums.Pitlane.LeftPitlane:
                    _insimCon.insimHandler.SendMessage("/rcc_ply " + player.Name.ToString());
                    break;
            }
        }


    }
}
