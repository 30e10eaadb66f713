using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using LFS_RulesController.Rules;
using LFS_RulesController.Converters;


namespace LFS_RulesController.Collections
{
    // System.Collections.CollectionBase implements IList
    [TypeConverter(typeof(RulesCollectionConverter))]
    [Editor(typeof(RulesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class RulesCollection : CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// Items are kept untyped in CollectionBase; only these typed wrappers limit what is added.
        /// </summary>
        public void Add(Rule r)
        {
            List.Add(r);
        }

        public void Remove(Rule r)
        {
            List.Remove(r);
        }

        public Rule this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing, so callers must check
                // the result.
                if (index < List.Count && index >= 0)
                    return ((Rule)List[index]);
                else
                    return null;
            }
        }
        public int IndexOf(Rule r)
        {
            // A null rule is reported as not found (-1) without searching the list.
            if (r == null)
                return -1;
            else
                return List.IndexOf(r);
        }

        #region [ ICustomTypeDescriptor ]

        /// <summary>
        /// The true argument skips this custom descriptor and avoids infinite recursion back into
        /// these methods.
        /// </summary>
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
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

        /// <summary>
        /// Called to get the events for this instance.
        /// </summary>
        /// <returns> An System.ComponentModel.EventDescriptorCollection that represents the events for this component instance.</returns>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Called to get the property owner for the this instance.
        /// </summary>
        /// <returns> An System.Object that represents the owner of the specified property.</returns>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The collection owns every item descriptor, so edits go through it by index.
            return this;
        }

        /// <summary>
        /// Called to get the properties for the this instance using the specified attribute array as a filter.
        /// </summary>
        /// <returns>  An System.ComponentModel.PropertyDescriptorCollection that represents the filtered properties for this component instance.</returns>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored; every item is always listed.
            return GetProperties();
        }

        /// <summary>
        /// Called to get the properties for this instance
        /// </summary>
        /// <returns>returns a System.ComponentModel.PropertyDescriptorCollection that represents the properties for this component instance.</returns>
        public PropertyDescriptorCollection GetProperties()
        {

            // Create a collection object to hold property descriptors
            PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

            // Iterate the list of rules
            for (int i = 0; i < List.Count; i++)
            {
                // One descriptor per index makes each rule its own row in the grid; adding or
                // removing items shifts the rows.
                RulesCollectionPropertyDescriptor pd = new RulesCollectionPropertyDescriptor(this, i);
                pds.Add(pd);
            }
            return pds;
        }
        #endregion
    }
}
