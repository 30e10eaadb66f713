/*
 * Base class for one session of a race event that ties a set of rules to the InSim race-start and
 * race-end notifications. Start runs Init, which activates the rules; it then clears old
 * violations and subscribes to the InSim events. The race-start notification runs the overridable
 * RaceTrackRaceStartCB and then raises OnRaceEventPartStart. The race-end notification runs
 * RaceTrackRaceEndCB, deactivates the rules, unsubscribes, clears the running flag and raises
 * OnRaceEventPartEnds. Violations from rules added with AddRule are stored in Violations and
 * passed on through OnNewViolation.
 */
using System.Collections.Generic;
using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.Events;
using FullMotion.LiveForSpeed.InSim.Enums;
using LFS_RulesController.Rules;
using LFS_RulesController.Converters;
using LFS_RulesController.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace LFS_RulesController
{
    [TypeConverter(typeof(RaceEventPartConverter))]
    public class RaceEventPart
    {
        public delegate void OnRaceEventPartStartHandler(RaceEventPart sender);
        public delegate void OnRaceEventPartStopsHandler(RaceEventPart sender);

        protected InsimConnection _insimCon;
        protected RulesCollection _rules;
        protected int _ID;
        protected string _name;
        protected List<RuleViolation> _violations;
        protected Rule.OnNewViolationHandler _newViolationRaisedCB;

        protected FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackRaceStartHandler insim_raceEventPartStartsHandler;
        protected FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackRaceEndHandler insim_raceEventPartStopsHandler;

        public event Rule.OnNewViolationHandler OnNewViolation;
        public event OnRaceEventPartStartHandler OnRaceEventPartStart;
        public event OnRaceEventPartStopsHandler OnRaceEventPartEnds;

        public enum StartOrderTypes
        {
            UNDEFINIED = 0,
            GIVEN_BY_RACE_EVENT,
            ALL_SPECTATING
        
        }
        protected StartOrderTypes _startOrder;

        protected RaceEvent _parentEvent;

        protected bool _isRunning;
        
        
        protected RaceEventPart(RaceEvent revent)
        {
            // The default object hash stays fixed for this object's life but is not guaranteed to
            // differ between parts.
            _ID = this.GetHashCode();                   // ID for event part
            _parentEvent = revent;
            // Read once here, so revent must be non-null and must already hold its connection.
            _insimCon = revent.InsimConnection;
           // The handler delegates are created once so that the same instances can be added in
           // Start or AddRule and removed again later.
           _newViolationRaisedCB = new Rule.OnNewViolationHandler(rule_OnNewRuleViolation);
           insim_raceEventPartStartsHandler = new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackRaceStartHandler(insim_RaceTrackRaceStart);
           insim_raceEventPartStopsHandler = new FullMotion.LiveForSpeed.InSim.EventHandlers.RaceTrackRaceEndHandler(insim_RaceTrackRaceEnd);
            _violations = new List<RuleViolation>();
            _rules = new RulesCollection();
        }

        public RaceEvent ParentEvent
        {
            get { return _parentEvent; }
        }

        public bool IsRunning
        {
            get { return _isRunning; }
        }

        [Browsable(false)]
        public InsimConnection InsimConnection
        {
            get { return _insimCon; }
        }

        public RulesCollection Rules
        {
            get { return _rules; }
            // Replacing the collection skips AddRule, so rules in the new collection are not
            // hooked to this part's violation callback.
            set { _rules = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Browsable(false)]
        public int ID
        {
            get { return _ID; }
        }

        public List<RuleViolation> Violations
        {
            get { return _violations; }
        }

        public StartOrderTypes StartOrder
        {
            get { return _startOrder; }
            set { _startOrder = value; }
        }

        public void AddRule(Rule r)
        {
            // Subscribes before adding; Init later activates every rule in the collection, whether
            // it is hooked or not.
            r.OnNewViolation += _newViolationRaisedCB;
            _rules.Add(r);
        }

        public void RemoveRule(Rule r)
        {
            r.OnNewViolation -= _newViolationRaisedCB;
            _rules.Remove(r);
        }

        /// <summary>
        /// Start-Meethod is only for initialising Event-Part
        /// </summary>
        public virtual void Start()
        {
            if (!_isRunning)
            {
                // A part that already runs keeps its active rules and its collected violations.
                Init();         // init, activates the rules of this part
                // Violations are cleared on each fresh start, so Violations only holds those of
                // the current run.
                _violations.Clear();

                // These handlers are added once per run, because the _isRunning guard keeps a
                // second Start from subscribing them again.
                _insimCon.insimHandler.RaceTrackRaceStart += insim_raceEventPartStartsHandler;
                _insimCon.insimHandler.RaceTrackRaceEnd += insim_raceEventPartStopsHandler;
                _insimCon.insimHandler.SendMessage("/msg SESSION "+Name+ " PreStart!!!");

                _isRunning = true;
            }
        }

        public virtual void Stop()
        {
            if (_isRunning)
            {
                // Stop only sends the chat and /end commands and clears the flag; the rules stay
                // active and the InSim handlers stay subscribed until the race-end notification
                // arrives.
                _insimCon.insimHandler.SendMessage("/msg ending race ...1"+this.ToString());
                _insimCon.insimHandler.SendMessage("/end");
                _insimCon.insimHandler.SendMessage("/msg ending race ...2");

                _isRunning = false;
            }
        }

        protected virtual void Init()
        {
            // activate all rule handlers
            foreach (Rule r in _rules)
            {
                r.activate();
            }
        }

        #region INSIM_HANDLERS

        protected virtual void insim_RaceTrackRaceStart(FullMotion.LiveForSpeed.InSim.InSimHandler sender,
          FullMotion.LiveForSpeed.InSim.Events.RaceTrackRaceStart e)
        {
            // The subclass callback runs before listeners hear of the start, so Qualifying, for
            // example, sends its messages before RaceEvent is told.
            RaceTrackRaceStartCB(sender, e);
            callOnRaceEventPartStartHandler();
        }

        protected void insim_RaceTrackRaceEnd(FullMotion.LiveForSpeed.InSim.InSimHandler sender,
          FullMotion.LiveForSpeed.InSim.Events.RaceTrackRaceEnd e)
        {
           
            sender.SendMessage("/msg ending race ...1a" + this.ToString());
            // Order matters here: the subclass callback runs while the rules are still active,
            // then the rules are deactivated and the handlers removed so that later race events no
            // longer reach this part.
            RaceTrackRaceEndCB(sender, e);

            foreach (Rule r in _rules)
            {
                r.deactivate();
            }
            sender.RaceTrackRaceStart -= insim_raceEventPartStartsHandler;
            sender.RaceTrackRaceEnd -= insim_raceEventPartStopsHandler;
            // Cleared before the end event fires, because the RaceEvent listener may start the
            // next part straight from that event.
            _isRunning = false;
            callOnRaceEventPartEndHandler();

        }
        #endregion

        protected virtual void RaceTrackRaceStartCB(FullMotion.LiveForSpeed.InSim.InSimHandler sender,
            FullMotion.LiveForSpeed.InSim.Events.RaceTrackRaceStart e)
        {
            // to be overwritten
        }

        protected virtual void RaceTrackRaceEndCB(FullMotion.LiveForSpeed.InSim.InSimHandler sender,
            FullMotion.LiveForSpeed.InSim.Events.RaceTrackRaceEnd e)
        {
            // to be overwritten
        }

        /// <summary>
        /// All rules call this method, when they detect a rule violation
        /// </summary>
        /// <param name="v"></param>
        public void callNewViolationHandlers(RuleViolation v)
        {
            if (OnNewViolation != null)
            {
                OnNewViolation(this, v);
            }
        }

        /// <summary>
        /// Collects violations from any rule and forwards them as coming from this part; the
        /// sending rule is dropped.
        /// </summary>
        protected void rule_OnNewRuleViolation(object sender, RuleViolation v)
        {
            // Stored before forwarding, so a listener of OnNewViolation already finds v in
            // Violations.
            _violations.Add(v);
            callNewViolationHandlers(v);
        }

        public void callOnRaceEventPartStartHandler()
        {
            if (OnRaceEventPartStart != null)
            {
                OnRaceEventPartStart(this);
            }
        }

        public void callOnRaceEventPartEndHandler()
        {
            if (OnRaceEventPartEnds != null)
            {
                OnRaceEventPartEnds(this);
            }
        }
    }
}
