using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using FullMotion.LiveForSpeed.InSim.Enums;
using FullMotion.LiveForSpeed.InSim.Events;


namespace LFS_RulesController {
/// <summary>
/// Property-grid converter for RaceTrackConnection values that makes them expandable into sub-rows.
/// </summary>
public class RaceTrackConnectionConverter : System.ComponentModel.ExpandableObjectConverter {
	/// <summary>
	/// Reports that it can convert to RaceTrackConnection; the actual conversion is left to the
	/// base class.
	/// </summary>
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
		if ((destinationType == typeof(RaceTrackConnection))) {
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
	/// Only a RaceTrackConnection converted to string takes this branch; its row text comes from
	/// this fixed format, not from the value. Every other case goes to the base converter.
	/// </summary>
	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
		if (((destinationType == typeof(string)) 
					&& (value is RaceTrackConnection))) {
			return string.Format("");
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
}
