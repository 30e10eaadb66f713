using System;
using System.ComponentModel;
using LFS_RulesController.Rules;
using LFS_RulesController.Collections;
using LFS_RulesController;
using LFS_RulesController.Converters;

namespace LFS_RulesController.Converters
{
    public class RulesCollectionConverter : ExpandableObjectConverter
    {
        // Overrides the CanConvertTo method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override Boolean CanConvertTo(ITypeDescriptorContext context,
           Type destinationType)
        {
            if (destinationType == typeof(RulesCollection))
                return true;

            // Always call the base to see if it can perform the conversion.
            return base.CanConvertTo(context, destinationType);
        }

        public override Boolean CanConvertFrom(ITypeDescriptorContext context,
           Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            // Always call base, even if you can't convert.
            return base.CanConvertFrom(context,
               sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
           System.Globalization.CultureInfo info, object value)
        {
            return base.ConvertFrom(context, info,
            value);
        }

        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context,
           System.Globalization.CultureInfo info, object value,
           Type destType)
        {
            if (destType == typeof(string) && value is RulesCollection)
            {
                return string.Format("(collection)");
            }

            // Always call the base to see if it can perform the conversion.
            return base.ConvertTo(context, info, value, destType);
        }
    }
}
