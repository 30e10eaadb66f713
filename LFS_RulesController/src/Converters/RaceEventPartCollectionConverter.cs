/*
 * Makes a RaceEventPartCollection show in a property grid as the fixed text "(collection)" while
 * staying expandable. ExpandableObjectConverter asks TypeDescriptor for the child rows, and the
 * collection answers through its own GetProperties with one entry per event part.
 */
using System;
using System.ComponentModel;
using LFS_RulesController.Collections;

namespace LFS_RulesController.Converters
{
    public class RaceEventPartCollectionConverter : ExpandableObjectConverter
    {
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(RaceEventPartCollection))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value)
        {
            return base.ConvertFrom(context, info, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo info,
            object value, Type destType)
        {
            // Only a request for a string made for a RaceEventPartCollection gets the placeholder;
            // any other pair, including a null value, goes to the base converter.
            if (destType == typeof(string) && value is RaceEventPartCollection)
            {
                return string.Format("(collection)");
            }

            return base.ConvertTo(context, info, value, destType);
        }
    }
}
