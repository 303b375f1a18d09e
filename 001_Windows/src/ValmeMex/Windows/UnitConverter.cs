/*
 * Converts between Unit and strings for the TypeConverter system, and produces an
 * InstanceDescriptor so designer code serialization can rebuild a Unit. Strings go through
 * Unit.Parse and Unit.ToString with the supplied culture. Blank strings and the empty unit map to
 * each other. Other source or target types fall back to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;

namespace ValmeMex.Windows
{
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class UnitConverter : TypeConverter
    {
        public UnitConverter()
        {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (typeof(string) == sourceType) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (typeof(string) == destinationType) ||
                (typeof(InstanceDescriptor) == destinationType) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Null converts to null rather than to Unit.Empty.
            if (value == null)
            {
                return null;
            }

            string unitString = (value as string);

            if (unitString == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            // Trimming here lets a blank string become Empty instead of reaching Unit's parser,
            // which would throw on it.
            unitString = unitString.Trim();

            if (unitString.Length == 0)
            {
                return Unit.Empty;
            }

            // A null culture falls back to the current culture; parse errors propagate as
            // FormatException.
            return Unit.Parse(unitString, ((culture == null) ?
                CultureInfo.CurrentCulture : culture));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (typeof(string) == destinationType)
            {
                if (value != null)
                {
                    // The cast requires value to be a boxed Unit; any other object throws
                    // InvalidCastException.
                    Unit unit = (Unit)value;

                    if (!unit.IsEmpty)
                    {
                        // A null culture passes through to double formatting, which then uses the
                        // current culture.
                        return unit.ToString(culture);
                    }
                }
                return string.Empty;
            }

            if ((typeof(InstanceDescriptor) == destinationType) && (value != null))
            {
                Unit unit = (Unit)value;

                MemberInfo member = null;
                object[] args = null;

                // Empty is described by its static field with no arguments. Other units use the
                // (double, UnitType) constructor, so regenerated code calls new Unit(value, type).
                if (unit.IsEmpty)
                {
                    member = typeof(Unit).GetField("Empty");
                }
                else
                {
                    member = typeof(Unit).GetConstructor(new Type[] { typeof(double), typeof(UnitType) });
                    args = new object[] { unit.Value, unit.Type };
                }

                if (member != null)
                {
                    return new InstanceDescriptor(member, args);
                }
                // Reached only if reflection finds neither the field nor the constructor.
                return null;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
