/*
 * Abstract base for a race rule. Subclasses supply activate and deactivate, which RaceEventPart
 * calls when a part starts and when its race ends, and they report breaches through
 * callNewViolationHandlers, which raises OnNewViolation with the rule as sender.
 */
using System.ComponentModel;
using FullMotion.LiveForSpeed.InSim.Enums;
using LFS_RulesController.Converters;

namespace LFS_RulesController.Rules
{
    [TypeConverter(typeof(RuleConverter))]
    public abstract class Rule
    {
        public delegate void OnNewViolationHandler(object sender, RuleViolation violation);

        protected string _name;
        protected Penalty _penalty;
        protected InsimConnection _insimCon;

        public event OnNewViolationHandler OnNewViolation;

        /// <summary>
        /// The connection is fixed at construction, and nothing in this class replaces it.
        /// </summary>
        protected Rule(InsimConnection insimCon)
        {
            _insimCon = insimCon;
        }

        public abstract void activate();
        public abstract void deactivate();

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Penalty Penalty
        {
            get { return _penalty; }
            set { _penalty = value; }
        }

        [Browsable(false)]
        public InsimConnection InsimConnection
        {
            get { return _insimCon; }
        }

        /// <summary>
        /// Informs all listeners about a detected rule violation
        /// </summary>
        /// <param name="v"></param>
        public void callNewViolationHandlers(RuleViolation v)
        {
            if (OnNewViolation != null)
            {
                // Passes this rule as the sender; RaceEventPart's listener ignores the sender and
                // forwards only the violation.
                OnNewViolation(this, v);
            }
        }
    }
}
