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
        private Type[] types;

        public RulesCollectionEditor()
            : base(typeof(Rule)) {
            // A new rule class appears in the editor only once it is added to this array and the
            // array size is raised to match.
            types = new Type[2];
            types[0] = typeof(RuleForcedPitstops);
            types[1] = typeof(RuleForcedTyreChanges);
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
    }
}
