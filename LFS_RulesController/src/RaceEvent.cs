/*
 * Holds an ordered list of event parts and runs them one after another over a single InSim
 * connection. Init announces the event, sends /end and points NextPart at the first part. Start
 * launches the first part, and each launch hooks the part's start event, whose handler swaps over
 * to the end event. When a part reports its end, the event forwards it and starts the part that
 * followed it in the list, so the sequence advances on race-end callbacks. Rule violations from
 * every part added through AddEventPart are routed here and logged.
 */
using System.Collections.Generic;

using FullMotion.LiveForSpeed.InSim;

using LFS_RulesController.Rules;
using LFS_RulesController.Converters;
using LFS_RulesController.Collections;

using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;





namespace LFS_RulesController
{
    public class RaceEvent
    {
        private RaceEventPartCollection _eventParts;
        private InsimConnection _insimCon;

        /// <summary>
        /// Set on each launch and not cleared when the part stops or ends, so it names the last
        /// part launched; IsRunning on that part tells whether it still runs.
        /// </summary>
        private RaceEventPart _runningPart;
        private RaceEventPart _nextPart;

        public string Name;

        private RaceEventPart.OnRaceEventPartStartHandler _eventPartStartHandler;
        private RaceEventPart.OnRaceEventPartStopsHandler _eventPartStopsHandler;
        private Rule.OnNewViolationHandler _eventPartNewViolationHandler;

        public event RaceEventPart.OnRaceEventPartStartHandler OnRaceEventPartStart;
        public event RaceEventPart.OnRaceEventPartStopsHandler OnRaceEventPartStop;

        /// <summary>
        /// stops actual running event part;
        /// event part must be the first part in the list
        /// </summary>
        public void Stop()
        {
            if (_runningPart != null)
                _runningPart.Stop();
        }

        /// <summary>
        /// event part must be the first part in the list
        /// </summary>
        public void Start()
        {
            if (_eventParts.Count > 0)
            {
               StartRaceEventPart(_eventParts[0]);
            }
        }

        private void StartRaceEventPart(RaceEventPart part)
        {
            if (part != null)
            {
                _runningPart = part;
                // Hooked before Start so that the start event, raised later from the part's InSim
                // race-start handler, reaches eventPart_start.
                _runningPart.OnRaceEventPartStart += _eventPartStartHandler;
                _runningPart.Start();

                // Computed after the part starts; for the last part in the list it becomes null,
                // which ends the chain in eventPart_ends.
                _nextPart = GetNextEventPart(_runningPart);
            }
            else
                throw new NullReferenceException("part is null");
        }

        private RaceEventPart GetNextEventPart(RaceEventPart prevPart)
        {
            if (prevPart != null)
            {
                int currentIndex = _eventParts.IndexOf(prevPart);
                // With two parts the last has index 1, so index 2 is read and the collection's
                // indexer returns null for it; a part missing from the list gives -1, which also
                // yields null.
                if (currentIndex < (_eventParts.Count + 1) && currentIndex != -1)
                {
                    return _eventParts[currentIndex + 1];
                }
            }
            return null;
        }

        private RaceEventPart GetFirstEventPart()
        {
            if (_eventParts.Count > 0)
                return _eventParts[0];
            else
                return null;
        }

        public void Init()
        {
            _insimCon.insimHandler.SendMessage("/msg Welcome to the " + Name.ToString() + " event!");
            _insimCon.insimHandler.SendMessage("/end");

            _nextPart = GetFirstEventPart();
        }

        #region Konstruktoren

        /// <summary>
        /// _insimCon is set before any part is built because each part's base constructor reads
        /// InsimConnection from this event. The handlers and the collection must exist before
        /// AddEventPart uses them.
        /// </summary>
        public RaceEvent(InsimConnection insimCon)
        {
            _insimCon = insimCon;
            _runningPart = null;
            Name = "TestEvent 1";

            _eventPartStartHandler = new RaceEventPart.OnRaceEventPartStartHandler(eventPart_start);
            _eventPartStopsHandler = new RaceEventPart.OnRaceEventPartStopsHandler(eventPart_ends);
            _eventPartNewViolationHandler = new Rule.OnNewViolationHandler(eventPart_newViolationRaised);
            _eventParts = new RaceEventPartCollection();

            // for testing purposes:
            AddEventPart(new Qualifying(this));
            AddEventPart(new Race(this));
        }


        #endregion

        #region Properties

        [Category("organisation")]
        public RaceEventPartCollection EventParts
        {
            get
            {
                return _eventParts;
            }
            set
            {
                // Assigning a new collection does not subscribe its parts to the violation
                // handler; only AddEventPart does that.
                _eventParts = value;
            }
        }

        
        [Browsable(false)]
        public InsimConnection InsimConnection
        {
            get { return _insimCon; }
        }
        
        public RaceEventPart RunningPart
        {
            get { return _runningPart; }
        }

        public RaceEventPart NextPart
        {
            get { return _nextPart; }
        }

        #endregion
        /// <summary>
        /// Appends event part to list of parts
        /// </summary>
        /// <param name="part"></param>
        public void AddEventPart(RaceEventPart part)
        {
            // Hooks the part's violation event before adding it, so a part added twice is hooked
            // twice and logs each violation twice.
            part.OnNewViolation += _eventPartNewViolationHandler;
            _eventParts.Add(part);
        }

        public void RemoveEventPart(RaceEventPart part)
        {
            part.OnNewViolation -= _eventPartNewViolationHandler;
            _eventParts.Remove(part);
        }

        #region CALLBACK LAYER

        private bool _startNextOneAfterPartEnds=true;
        private void eventPart_start(RaceEventPart sender)
        {
            // Swaps the start hook for the end hook, so later start reports from this part are not
            // forwarded and its end is watched only after it has started.
            sender.OnRaceEventPartStart -= _eventPartStartHandler;
            sender.OnRaceEventPartEnds += _eventPartStopsHandler;

            if (OnRaceEventPartStart != null)
                OnRaceEventPartStart(sender);
        }

        private void eventPart_ends(RaceEventPart sender)
        {
            sender.OnRaceEventPartEnds -= _eventPartStopsHandler;
            if (OnRaceEventPartStop != null)
                OnRaceEventPartStop(sender);

            // The flag starts true and this class never clears it, so whenever NextPart is
            // non-null, the part computed at this part's launch starts here, for example Race
            // after Qualifying.
            if (_startNextOneAfterPartEnds && _nextPart != null)
            {
                // current event-part ends
                // start the next part afterwards
                StartRaceEventPart(_nextPart);
            }
        }

        private void eventPart_newViolationRaised(object sender, RuleViolation violation)
        {
            // Subscribed to every part in AddEventPart; throws if the violated rule's Name is null.
            Utils.Logging.Logger.WriteLine("violation received in RaceEvent: " + violation.ViolatedRule.Name.ToString());
        }

        /// <summary>
        /// Call this method, when you would like to have the next(!) event-part to run 
        /// (this stops the current event-part; the next one is started when the current one ends)
        /// </summary>
        public void StartNextEventPart()
        {
            // Works the same as Stop: it only stops the running part, and moving on happens in
            // eventPart_ends once the part reports its end.
            if (_runningPart != null)
               _runningPart.Stop();

        }
        #endregion
    }
}
