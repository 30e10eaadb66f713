using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using LFS_RulesController.Converters;

namespace LFS_RulesController.Collections
{
    // System.Collections.CollectionBase implements IList
    [TypeConverter(typeof(RaceEventPartCollectionConverter))]
    public class RaceEventPartCollection : CollectionBase, ICustomTypeDescriptor
    {
        public void Add(RaceEventPart r)
        {
            List.Add(r);
        }

        public void Remove(RaceEventPart r)
        {
            List.Remove(r);
        }

        public RaceEventPart this[int index]
        {
            get
            {
                // Out-of-range indexes, including Count, return null rather than throwing;
                // GetNextEventPart depends on this at the last part.
                if (index < List.Count && index >= 0)
                    return ((RaceEventPart)List[index]);
                else
                    return null;
            }
        }
        public int IndexOf(RaceEventPart r)
        {
            // Null maps to -1, the same as an item that is not present.
            if (r == null)
                return -1;
            else
                return List.IndexOf(r);
        }

        #region [ ICustomTypeDescriptor ]

        /// <summary>
        /// The true flag stops TypeDescriptor from calling back into this ICustomTypeDescriptor.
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
            // Item descriptors resolve values against the collection itself.
            return this;
        }

        /// <summary>
        /// Called to get the properties for the this instance using the specified attribute array as a filter.
        /// </summary>
        /// <returns>  An System.ComponentModel.PropertyDescriptorCollection that represents the filtered properties for this component instance.</returns>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Attribute filters are ignored, so a filtered request still returns all parts.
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

            // Iterate the list of event parts
            for (int i = 0; i < List.Count; i++)
            {
                // Each part becomes a grid row keyed by its index; reordering the list changes
                // which row shows which part.
                RaceEventPartCollectionPropertyDescriptor pd = new RaceEventPartCollectionPropertyDescriptor(this, i);
                pds.Add(pd);
            }
            return pds;
        }
        #endregion
    }
}
