using System;
using System.ComponentModel;

namespace LFS_RulesController.Collections {
    /// <summary>
    /// Presents one element of a RaceEventPartCollection as a grid row named "#" plus its index,
    /// shown by the part's Name.
    /// </summary>
    public class RaceEventPartCollectionPropertyDescriptor : PropertyDescriptor {

        private RaceEventPartCollection collection = null;
        private int index = -1;

        public RaceEventPartCollectionPropertyDescriptor(RaceEventPartCollection coll, int idx) :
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
                return collection[index].Name;
            }
        }

        public override string Description {
            get {
                return collection[index].Name;
            }
        }

        /// <summary>
        /// Reads by index from the collection captured in the constructor.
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

        public override Type PropertyType {
            get { return collection[index].GetType(); }
        }

        public override void ResetValue(object component) {
        }

        public override bool ShouldSerializeValue(object component) {
            return true;
        }

        /// <summary>
        /// The part itself is never replaced from here; its settings are edited in place.
        /// </summary>
        public override void SetValue(object component, object value) {
        }

    }
}
