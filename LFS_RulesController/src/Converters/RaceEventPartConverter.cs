/*
 * Gives each RaceEventPart the fixed caption "(event part)" in a property grid and lets the row
 * expand into the part's public properties. Those marked Browsable(false), such as ID and
 * InsimConnection, stay hidden.
 */
using System;
using System.ComponentModel;

namespace LFS_RulesController.Converters
{
    public class RaceEventPartConverter : ExpandableObjectConverter
    {
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(RaceEventPart))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Every incoming value, string or not, is handed unchanged to the base converter; this
        /// override adds no parsing of its own.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value)
        {
            return base.ConvertFrom(context, info, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo info,
            object value, Type destType)
        {
            if (destType == typeof(string) && value is RaceEventPart)
            {
                return string.Format("(event part)");
            }

            return base.ConvertTo(context, info, value, destType);
        }
    }
}
