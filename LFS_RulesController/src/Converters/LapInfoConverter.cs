/*
 * Type converter for LapInfo values in a property grid. ExpandableObjectConverter lets the value
 * be expanded into sub-rows. It also reports that it can convert to LapInfo and from string, and
 * leaves every actual conversion to the base class.
 */
using System.ComponentModel;
using System;
using LFS_RulesController.Collections;
using FullMotion.LiveForSpeed.InSim;

namespace LFS_RulesController.Converters {
    public class LapInfoConverter : ExpandableObjectConverter {
        
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if ((destinationType == typeof(LapInfo))) {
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
    }
}
