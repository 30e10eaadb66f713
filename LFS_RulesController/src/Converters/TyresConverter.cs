using System;
using FullMotion.LiveForSpeed.InSim.Enums;
using System.ComponentModel;

namespace LFS_RulesController.Converters
{
    public class TyresConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // True when the destination is the tyre type; every other destination, including
            // string, goes to the expandable base.
            if (destinationType == typeof(Tyres))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Claims string sources, but no ConvertFrom override exists, so parsing goes to the
            // base.
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }
    }
}
