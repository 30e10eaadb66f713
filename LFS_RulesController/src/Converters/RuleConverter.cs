/*
 * Lets a property grid show any Rule subclass as one expandable row. The caption comes from
 * ConvertTo, and expanding the row lists the rule's public properties, such as Name and Penalty,
 * while InsimConnection stays hidden by Browsable(false).
 */
using System;
using System.ComponentModel;
using LFS_RulesController.Rules;

namespace LFS_RulesController.Converters
{
    public class RuleConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Answers true only for the Rule type itself; for a subclass type the equality test fails
        /// and the base converter decides.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Rule))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value)
        {
            return base.ConvertFrom(context, info, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo info, object value, Type destType)
        {
            // Every rule shows as the fixed text "(rule)" in a property grid, whatever its Name.
            if (destType == typeof(string) && value is Rule)
            {
                return string.Format("(rule)");
            }
            return base.ConvertTo(context, info, value, destType);
        }
    }
}
