using System;
using System.ComponentModel.Design;
using LFS_RulesController.Rules;

namespace LFS_RulesController.Collections {
    /// <summary>
    /// Collection editor for rules. Its add list offers only the concrete types set up in the
    /// constructor.
    /// </summary>
    public class RulesCollectionEditor : CollectionEditor {
        private InsimConnection _insimCon = null;
        // A new rule class appears in the editor only once it is added to this array. It is built
        // here because the base constructor already asks for it through CreateNewItemTypes.
        private Type[] types = new Type[] { typeof(RuleForcedPitstops), typeof(RuleForcedTyreChanges) };

        public RulesCollectionEditor()
            : base(typeof(Rule)) {
        }
        /// <summary>
        /// Specifies whether multiselect is enabled.
        /// </summary>
        /// <returns>false as this collection does not allow multiple selections</returns>
        protected override bool CanSelectMultipleInstances() {
            return false;
        }
        /// <summary>
        /// Creates new collection item type instance
        /// </summary>
        /// <returns>rule</returns>
        protected override Type CreateCollectionItemType() {
            return typeof(Rule);
        }
        /// <summary>
        /// Defines which types of rules can be created 
        /// </summary>
        protected override Type[] CreateNewItemTypes(){
            return types;
        }
        /// <summary>
        /// Every rule needs the connection of the part being edited.
        /// </summary>
        protected override object CreateInstance(Type itemType) {
            _insimCon = ((RaceEventPart)Context.Instance).InsimConnection;
            return Activator.CreateInstance(itemType, _insimCon);
        }
        /// <summary>
        /// Added and removed rules go through the part, so that they are activated with it and
        /// their violations reach its listeners.
        /// </summary>
        protected override object SetItems(object editValue, object[] value) {
            RaceEventPart part = (RaceEventPart)Context.Instance;
            RulesCollection rules = (RulesCollection)editValue;
            foreach (Rule r in new System.Collections.ArrayList(rules)) {
                if (Array.IndexOf(value, r) < 0) part.RemoveRule(r);
            }
            foreach (Rule r in value) {
                if (rules.IndexOf(r) < 0) part.AddRule(r);
            }
            return editValue;
        }
    }
}
