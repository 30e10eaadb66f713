/*
 * Tells the .NET type-description system that an LFSState target and a string source are both
 * convertible. Every other type, and the property expansion, is left to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;

namespace LFS_RulesController.Converters
{
    public class LFSStateConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(LFSState))
            {
                return true;
            }
            // Destination types other than LFSState fall back to the base rules.
            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
    }
}
