/*
 * Enforces a required pitstop count by announcing it. When the rule is active and enabled, each
 * race start sends an /rcm message with the count to all, and a background worker clears it ten
 * seconds later with /rcc_all. When disabled, activation sends /mustpit no instead. activate and
 * deactivate add and remove one stored handler on the InSim race-start event.
 */
using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.EventHandlers;
using FullMotion.LiveForSpeed.InSim.Events;
using System.ComponentModel;
using LFS_RulesController.Converters;

namespace LFS_RulesController.Rules
{
    [TypeConverter(typeof(RuleConverter))]
    public class RuleForcedPitstops : Rule
    {
        private bool _forcedPitstops;
        private int _numberOfForcedPitstops;
        /// <summary>
        /// The button's text, position, size and colour are set once in the constructor.
        /// </summary>
        private LfsButton _msgButton = new LfsButton(1);
        /// <summary>
        /// The handler is kept in a field so deactivate removes the same delegate that activate
        /// added.
        /// </summary>
        private RaceTrackRaceStartHandler _raceStartHandler;
        private BackgroundWorker _buttonHideWorker;

        public RuleForcedPitstops(InsimConnection insimCon):base(insimCon)
        {
            _forcedPitstops = true;
            _numberOfForcedPitstops = 2;
            Name = "ForcedPitRule";
            _msgButton.Clickable = false;
            // The text is built from the count at construction, so a later NumberOfForcedPitstops
            // change updates the /rcm message but not this text.
            _msgButton.Text = _numberOfForcedPitstops.ToString() + " pitstops required!";
            _msgButton.Left = 80;
            _msgButton.Top = 10;
            _msgButton.Height = 20;
            _msgButton.Width = 40;
            _msgButton.Color = FullMotion.LiveForSpeed.InSim.Enums.ButtonColor.TitleText;
            _raceStartHandler = new RaceTrackRaceStartHandler(insim_RaceTrackRaceStart);
            _buttonHideWorker = new BackgroundWorker();
            _buttonHideWorker.DoWork += new DoWorkEventHandler(_buttonHideWorker_DoWork);
        }

        public bool ForcedPitstops
        {
            get { return _forcedPitstops; }
            set { _forcedPitstops = value; }
        }

        public int NumberOfForcedPitstops
        {
            get { return _numberOfForcedPitstops; }
            // The count is read at each race start, so a change applies from the next start.
            set { _numberOfForcedPitstops = value; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public LfsButton MsgButton
        {
            get { return _msgButton; }
            set { _msgButton = value; }
        }


        public override void activate()
        {
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: ForcedPitStopsRule active");

            // ForcedPitstops is read only here, so changing it after activate has no effect until
            // activate is called again; each call to activate adds the handler again.
            if (_forcedPitstops)
            {
                //send message to lfs when race starts
                _insimCon.insimHandler.RaceTrackRaceStart += _raceStartHandler; 
            }
            else //forcedpitstops is disabled - tell lfs to not force pitstops
            {
                _insimCon.insimHandler.SendMessage("/mustpit no");
            }
        }

        public override void deactivate()
        {
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: ForcedPitStopsRule deactivated");
            // Unsubscribes whether or not activate subscribed.
            _insimCon.insimHandler.RaceTrackRaceStart -= _raceStartHandler;
        }


        #region eventhandler
        private void insim_RaceTrackRaceStart(InSimHandler sender, RaceTrackRaceStart e)
        {
            // Builds the message from the current count, e.g. 2 gives "/rcm 2 pitstops required!",
            // then shows it to everyone.
            _insimCon.insimHandler.SendMessage("/rcm " + _numberOfForcedPitstops.ToString() +  " pitstops required!");
            _insimCon.insimHandler.SendMessage("/rcm_all");

            // A second race start within the 10 seconds leaves the clearing to the worker that
            // is still busy.
            if (!_buttonHideWorker.IsBusy)
                _buttonHideWorker.RunWorkerAsync();
        }

        #endregion

        #region backgroundworkers

        private void _buttonHideWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sleeps 10000 ms (10 s) on the worker thread rather than the InSim event thread, so
            // the race-start callback returns at once.
            System.Threading.Thread.Sleep(10000);
            _insimCon.insimHandler.SendMessage("/rcc_all");
        }

        #endregion 
    }
}
