/*
 * Tells the forms designer's code serializer how to recreate a WizardPage: it points to the page's
 * parameterless constructor, and every other conversion falls back to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace WizardControl
{
internal class WizardPageConverter : TypeConverter
{
	public WizardPageConverter() : base()
	{
	}


	#region " TypeConverter Implementation "
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
	{
		if (destType == typeof(InstanceDescriptor))
		{
			return true;
		}

		return base.CanConvertTo(context, destType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
	{
		if (destType == typeof(InstanceDescriptor))
		{
			// Return the object as an instance of the constructor
			ConstructorInfo ctor = typeof(WizardPage).GetConstructor(Type.EmptyTypes);
			// The constructor takes no arguments, and isComplete is false, so the serializer still
			// writes the page's property assignments after construction.
			return (new InstanceDescriptor(ctor, null, false));
		}
		
		return base.ConvertTo(context, culture, RuntimeHelpers.GetObjectValue(value), destType);
	}
	#endregion
}

}
