/*
 * Configures and announces one LFS race session over the shared InSim connection. The constructor
 * registers the forced-pitstop and forced-tyre-change rules and sets defaults: name "Testrace" and
 * a one-hour timed race. Init then sends server commands for qualifying, wind and race length
 * before calling the base Init. The start and end callbacks post announcements. HoursOrLaps is
 * read as hours or as laps, depending on Type.
 */
using System;

using LFS_RulesController.Rules;

using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.Events;

namespace LFS_RulesController
{
    public class Race : RaceEventPart
    {
        public Race(RaceEvent revent)
            : base(revent)
        {
            AddRule(new RuleForcedPitstops(this._insimCon));
            AddRule(new RuleForcedTyreChanges(this._insimCon));
            this._name = "Testrace";
            // Type and HoursOrLaps are public setters, so these defaults can be replaced before
            // Init builds the commands from them.
            this._type = LapInfoType.Time;
            this._hoursOrLaps = 1;
        }


        private LapInfoType _type;

        public bool LagLap
        {
            get { return _lagLap; }
            set { _lagLap = value; }
        }

        public LapInfoType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// _hoursOrLaps means hours when _type is Time and laps when _type is Laps.
        /// </summary>
        private int _hoursOrLaps;

        public int HoursOrLaps
        {
            get { return _hoursOrLaps; }
            set { _hoursOrLaps = value; }
        }
        
        private bool _lagLap;

        protected override void Init()
        {
            // All configuration goes out as text commands through SendMessage, in the order
            // written here.
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: start race configuration");
            //lfs -race configuration.
            //set - lastqual = 0, -- no qualification.
            _insimCon.insimHandler.SendMessage("/qual 0");
            _insimCon.insimHandler.SendMessage("/wind 0");
            
            // For example, Time with 1 sends "/laps 0" then "/hours 1", while Laps with 20 sends
            // only "/laps 20". Any other type value sends neither.
            switch (_type)
            {
                case LapInfoType.Time :
                    _insimCon.insimHandler.SendMessage("/laps 0");
                    _insimCon.insimHandler.SendMessage("/hours "+ _hoursOrLaps.ToString() );
                    break;
                case LapInfoType.Laps :
                    _insimCon.insimHandler.SendMessage("/laps " + _hoursOrLaps.ToString() );
                    break;
            }
            // base.Init runs after the race length is set and before the completion message, which
            // reads Name.
            base.Init();
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: race configuration completed for '" + Name + "'");
        }

        protected override void RaceTrackRaceStartCB(InSimHandler sender, RaceTrackRaceStart e)
        {

            //write message to lfs info- channel
            if (_type == LapInfoType.Time)
            {
                // The same text goes to chat with /msg and as an /rcm message, followed by
                // /rcm_all.
                _insimCon.insimHandler.SendMessage("/msg LFS_RC: Race  - " + _hoursOrLaps.ToString() + " Hour(s) - STARTS!");
                _insimCon.insimHandler.SendMessage("/rcm Race  - " + _hoursOrLaps.ToString() + " Hour(s) - STARTS!");
                _insimCon.insimHandler.SendMessage("/rcm_all");    
            }
            else if (_type == LapInfoType.Laps)
            {
                _insimCon.insimHandler.SendMessage("/msg LFS_RC: Race  - " + _hoursOrLaps.ToString() + " Laps - STARTS!");
                _insimCon.insimHandler.SendMessage("/rcm Race  - " + _hoursOrLaps.ToString() + " Laps - STARTS!");
                _insimCon.insimHandler.SendMessage("/rcm_all");            
            }
        }

        protected override void RaceTrackRaceEndCB(InSimHandler sender, RaceTrackRaceEnd e)
        {
            // Posts this race's ToString() with a d00 prefix, then the session-end notice.
            _insimCon.insimHandler.SendMessage("/msg d00 " + ToString());
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: RACE-SESSION ENDS!");
        }

    }
}
