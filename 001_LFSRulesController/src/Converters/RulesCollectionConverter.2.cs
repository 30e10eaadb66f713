using System.ComponentModel;
using System;
using System.Globalization;
using LFS_RulesController.Collections;

namespace LFS_RulesController.Converters {
    /// <summary>
    /// Shows a RulesCollection in a property grid as an expandable node with a fixed summary text.
    /// </summary>
    public class RulesCollectionConverter : ExpandableObjectConverter {
        
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if ((destinationType == typeof(RulesCollection))) {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if ((sourceType == typeof(string))) {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        
        /// <summary>
        /// String input is reported as accepted, but the actual conversion is left entirely to the
        /// base converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object value) {
            return base.ConvertFrom(context, info, value);
        }
        
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo info, object value, Type destType) {
            if (((destType == typeof(string)) 
                        && (value is RulesCollection))) {
                RulesCollection collection = ((RulesCollection)(value));
                // The summary is the same for every collection and does not reflect the number of
                // rules or their names.
                return string.Format("(collection)");
            }
            return base.ConvertTo(context, info, value, destType);
        }
    }
}
