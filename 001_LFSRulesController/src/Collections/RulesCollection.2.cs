using System;
using System.Collections.Generic;
using System.ComponentModel;
using LFS_RulesController.Converters;
using System.Drawing.Design;
using LFS_RulesController.Rules;


namespace LFS_RulesController.Collections
{
    /// <summary>
    /// The converter and editor attributes let a property grid show and edit this list.
    /// Implementing ICustomTypeDescriptor makes each rule appear as its own property.
    /// </summary>
    [TypeConverter(typeof(RulesCollectionConverter))]
    [Editor(typeof(RulesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class RulesCollection : System.Collections.CollectionBase, System.ComponentModel.ICustomTypeDescriptor
    {

        public void Add(Rule r) {
            List.Add(r);
        }

        public void Remove(Rule r) {
            List.Remove(r);
        }

        public Rule this[int index]
        {
            get
            {
                return (Rule)List[index];
            }
        }

        #region ICustomTypeDescriptor members
        public String GetClassName()
        {
            // Passing true skips this class's own descriptor. Without it, the TypeDescriptor call
            // would come back into these methods and recurse.
            return TypeDescriptor.GetClassName(this, true);
        }
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }
        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }
        public Object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The per-rule descriptors read their values from this collection, so the collection
            // owns every property.
            return this;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored, so every rule is listed whatever the grid asks for.
            return GetProperties();
        }

        /// <summary>
        /// Descriptors are built fresh on each call, one per index. Adds and removals show up on
        /// the next call, and each descriptor refers to a position, not to a particular rule.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            // Create a collection object to hold property descriptors
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // Iterate the list of rules
            for (int i = 0; i < List.Count; i++)
            {
                // Create a property descriptor for the rule item and add to the property descriptor collection
                RulesCollectionPropertyDescriptor pd = new RulesCollectionPropertyDescriptor(this, i);
                pds.Add(pd);
            }
            // return the property descriptor collection
            return pds;
        }

        #endregion
    }
}
