/*
 * Lets a property grid show each rule of a RulesCollection as its own row. The constructor fixes
 * one collection and one position, and every member reads `collection[index]` again on each call.
 * So the row's label, description and type follow whatever rule is stored at that position at the
 * time. Resetting and setting values do nothing, and serialization is always requested.
 */
using System;
using System.ComponentModel;
using LFS_RulesController.Rules;
using System.Text;

namespace LFS_RulesController.Collections {
    public class RulesCollectionPropertyDescriptor : PropertyDescriptor {

        private RulesCollection collection = null;
        private int index = -1;

        /// <summary>
        /// The base name is "#" followed by the position, for example "#2" for index 2; `Name`
        /// below builds the same string.
        /// </summary>
        public RulesCollectionPropertyDescriptor(RulesCollection coll, int idx) :
          base(string.Concat("#", idx.ToString()), null) {
            collection = coll;
            index = idx;
        }

        public override AttributeCollection Attributes {
            get {
                return new AttributeCollection(null);
            }
        }

        public override bool CanResetValue(object component) {
            return true;
        }

        public override Type ComponentType {
            get {
                return collection.GetType();
            }
        }

        public override string DisplayName {
            get {
                // The row shows the rule's Name instead of "#index".
                return collection[index].Name;
            }
        }

        /// <summary>
        /// The tooltip text is only the rule's Name, appended to an otherwise empty builder.
        /// </summary>
        public override string Description {
            get {
                Rule rule = collection[index];
                StringBuilder sb = new StringBuilder();
                sb.Append(rule.Name);
                return sb.ToString();
            }
        }

        /// <summary>
        /// The component argument is ignored; the value always comes from the collection passed to
        /// the constructor, at the stored position.
        /// </summary>
        public override object GetValue(object component) {
            return collection[index];
        }

        public override bool IsReadOnly {
            get { return false; }
        }

        public override string Name {
            get { return "#" + index.ToString(); }
        }

        /// <summary>
        /// The rule's runtime type is reported, not Rule, so the grid can pick up the concrete
        /// class's own type converter.
        /// </summary>
        public override Type PropertyType {
            get { return collection[index].GetType(); }
        }

        public override void ResetValue(object component) {
        }

        public override bool ShouldSerializeValue(object component) {
            return true;
        }

        public override void SetValue(object component, object value) {
        }

    }
}
