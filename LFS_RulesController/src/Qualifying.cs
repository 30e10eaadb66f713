/*
 * Runs a timed qualifying session as one part of a race event. Start on the base class calls the
 * overridden Init, which announces the session, sends /laps 5 and /qual with the duration, and
 * then activates the part's rules through base.Init. When the server reports the race start, the
 * part sends its /rcc_all, /rcm and /rcm_all commands, and a background worker sends /rcc_all
 * again ten seconds later. The race end only produces a chat message here, while the base class
 * does the teardown.
 */
using System.ComponentModel;
using FullMotion.LiveForSpeed.InSim;
using FullMotion.LiveForSpeed.InSim.Enums;
using FullMotion.LiveForSpeed.InSim.Events;

namespace LFS_RulesController
{
    public class Qualifying : RaceEventPart
    {
        private int _durationInMinutes;
        private int _postQualiWarmupMinutes;

        private BackgroundWorker _worker;

        /// <summary>
        /// Defaults are 15 minutes of qualifying, 5 warm-up minutes and every driver spectating at
        /// the start; the worker is wired once here and reused for every start.
        /// </summary>
        public Qualifying(RaceEvent revent)
            : base(revent)
        {
            _name = "Qualifying";
            _durationInMinutes = 15;
            _postQualiWarmupMinutes = 5;
            _startOrder = StartOrderTypes.ALL_SPECTATING;
            
            _worker = new BackgroundWorker();
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
        }

        public int DurationInMinutes
        {
            get { return _durationInMinutes; }
            set { _durationInMinutes = value; }
        }

        public int PostQualiWarmupMinutes
        {
            get { return _postQualiWarmupMinutes; }
            set { _postQualiWarmupMinutes = value; }
        }

        protected override void Init()
        {
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: start qualifying configuration");
            _insimCon.insimHandler.SendMessage("/msg Quailfying-Duration: "+_durationInMinutes.ToString()+" mins");

            _insimCon.insimHandler.SendMessage("/laps 5"); // needs to be set otherwise evt quali will not start!!!
            // The duration goes out in whole minutes, so the default of 15 sends "/qual 15".
            _insimCon.insimHandler.SendMessage("/qual " + _durationInMinutes.ToString());

            base.Init();

            _insimCon.insimHandler.SendMessage("/msg LFS_RC: end qualifying configuration");

        }

        protected override void RaceTrackRaceStartCB(InSimHandler sender, RaceTrackRaceStart e)
        {
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: Qualifying  - "+_durationInMinutes.ToString()+" Mins - STARTS!");

            _insimCon.insimHandler.SendMessage("/rcc_all");
            _insimCon.insimHandler.SendMessage("/rcm Qualifying  - "+_durationInMinutes.ToString()+" Mins - STARTS!");
            _insimCon.insimHandler.SendMessage("/rcm_all");

            // A new start within 10 s of the previous one leaves the clearing to the worker that
            // is still busy.
            if (!_worker.IsBusy)
                _worker.RunWorkerAsync();
        }

        protected override void RaceTrackRaceEndCB(InSimHandler sender, RaceTrackRaceEnd e)
        {
            _insimCon.insimHandler.SendMessage("/msg LFS_RC: QUALI-SESSION ENDS!");
        }

        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a thread-pool thread, so the 10000 ms sleep does not hold up the InSim
            // callback that launched it.
            System.Threading.Thread.Sleep(10000);
            _insimCon.insimHandler.SendMessage("/rcc_all");
        }
    }
    
}
