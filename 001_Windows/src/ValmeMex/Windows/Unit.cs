/*
 * Represents a length as a double plus a unit kind, pixel or percentage, parsed from and formatted
 * to strings such as "12px" or "50%". A zero UnitType field marks the empty value, which Empty and
 * default(Unit) both hold. Type reports that value as Pixel, while equality still tells it apart
 * from a real pixel value. GetPixels turns either kind into pixels against a reference length.
 * UnitConverter relies on the parsing and formatting here for TypeConverter-based conversion.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ValmeMex.Windows
{
    [System.Serializable]
    [TypeConverter(typeof(UnitConverter))]
    public struct Unit
    {
        /// <summary>
        /// Holds value 0 and type 0, which no UnitType member uses, so IsEmpty is true.
        /// </summary>
        public static readonly Unit Empty = new Unit();

        readonly double value;

        readonly UnitType type;

        public Unit(double value)
        {
            this.value = value;
            this.type = UnitType.Pixel;
        }

        public Unit(double value, UnitType type)
        {
            this.value = value;
            this.type = type;
        }

        public Unit(string value) : this(value, CultureInfo.CurrentCulture, UnitType.Pixel)
        {
        }

        public Unit(string value, CultureInfo culture) : this(value, culture, UnitType.Pixel)
        {
        }

        /// <summary>
        /// Parses a leading number and an optional suffix. Null or empty input yields the empty
        /// Unit instead of an error, but whitespace-only input trims to nothing and throws below.
        /// </summary>
        internal Unit(string value, CultureInfo culture, UnitType defaultType)
        {
            if (String.IsNullOrEmpty(value))
            {
                this.value = 0;
                this.type = default(UnitType);
                return;
            }

            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }

            string unitString = value.Trim();

            int length = unitString.Length;

            int index = -1;

            // Scans the leading run of digits, '-', '.' and ',', and index ends at its last
            // character. For " 50 %" the trimmed text is "50 %" and index is 1. The suffix "%"
            // then gives Percentage and the number is "50".
            for (int i = 0; i < length; i++)
            {
                char c = unitString[i];

                if (!((c >= '0' && c <= '9') || c == '-' || c == '.' || c == ','))
                {
                    break;
                }

                index = i;
            }

            // No leading numeric character, as in "px", "abc" or a blank string, raises
            // FormatException.
            if (-1 == index)
            {
                throw new FormatException(String.Format(CultureInfo.CurrentCulture, "Format_UseAndTypeBindingError", new object[] { value }));
            }
            else
            {
                if (index < length - 1)
                {
                    // Any suffix other than exactly "%", such as "px" or an unknown word, becomes
                    // Pixel.
                    this.type = GetTypeFromSuffix(unitString.Substring(index + 1).Trim());
                }
                else
                {
                    // A bare number takes defaultType, which every public constructor passes as
                    // Pixel.
                    this.type = defaultType;
                }
            }

            string number = unitString.Substring(0, index + 1);

            try
            {
                // DoubleConverter applies the culture, so whether ',' or '.' is the decimal
                // separator depends on it. A run such as "-" or "1.2.3" fails here and surfaces as
                // FormatException.
                TypeConverter converter = new DoubleConverter();
                this.value = (double)converter.ConvertFromString(null, culture, number);
            }
            catch
            {
                throw new FormatException(String.Format(CultureInfo.CurrentCulture, "Format_Double", new object[] { value, number, type.ToString("G") }));
            }
        }

        /// <summary>
        /// Any other value, including the zero empty type, gets no suffix.
        /// </summary>
        static string GetSuffixFromType(UnitType type)
        {
            switch (type)
            {
                case UnitType.Pixel:
                    return "px";

                case UnitType.Percentage:
                    return "%";
            }

            return string.Empty;
        }

        static UnitType GetTypeFromSuffix(string typeName)
        {
            if (typeName != null && typeName.Equals("%"))
            {
                return UnitType.Percentage;
            }

            return UnitType.Pixel;
        }

        /// <summary>
        /// Compares the raw type field, not Type. Empty therefore differs from Unit.Pixel(0), even
        /// though both report Pixel and value 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Unit))
            {
                return false;
            }

            Unit other = (Unit)obj;
            return ((other.type == type) && (other.value == value));
        }

        public override int GetHashCode()
        {
            // (h << 5) + h is h times 33, mixed with the value's hash by XOR. Equal units hash
            // alike because both parts come from the compared fields.
            return (((type.GetHashCode() << 5) + type.GetHashCode()) ^ value.GetHashCode());
        }

        /// <summary>
        /// Pixel units return their value unchanged, and percentages scale width, so 25% of width
        /// 200 gives 50. Empty reports Pixel through Type and returns 0.
        /// </summary>
        public double GetPixels(double width)
        {
            if (UnitType.Pixel == Type)
            {
                return this.Value;
            }

            return (this.Value / 100) * width;
        }

        public bool IsEmpty
        {
            get
            {
                // UnitType.Pixel - 1 is 0, which is the type field of Empty and default(Unit).
                return (UnitType.Pixel - 1) == type;
            }
        }

        public static bool operator ==(Unit left, Unit right)
        {
            return ((left.type == right.type) && (left.value == right.value));
        }

        public static bool operator !=(Unit left, Unit right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Lets a plain double be assigned where a Unit is expected, always as pixels; 5.0 becomes
        /// 5px.
        /// </summary>
        public static implicit operator Unit(double value)
        {
            return Unit.Pixel(value);
        }

        public static Unit Parse(string value)
        {
            return new Unit(value, CultureInfo.CurrentCulture);
        }

        public static Unit Parse(string value, CultureInfo culture)
        {
            return new Unit(value, culture);
        }

        public static Unit Percentage(double value)
        {
            return new Unit(value, UnitType.Percentage);
        }

        public static Unit Pixel(double value)
        {
            return new Unit(value);
        }

        public override string ToString()
        {
            return ToString(CultureInfo.CurrentCulture);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            // The empty unit formats as an empty string, which UnitConverter turns back into
            // Empty.
            if (IsEmpty)
            {
                return string.Empty;
            }

            // For example, Pixel(12.5) under the invariant culture formats as "12.5px", which
            // parses back to the same unit with that culture.
            return ((value.ToString(formatProvider) + Unit.GetSuffixFromType(type)));
        }

        public UnitType Type
        {
            get
            {
                // Masks the zero type so that callers see Pixel for the empty unit.
                if (IsEmpty)
                {
                    return UnitType.Pixel;
                }

                return type;
            }
        }

        /// <summary>
        /// Returns false for anything that is not a boxed Unit. Zero counts as positive, so Empty
        /// passes.
        /// </summary>
        public static bool ValidateIsPositive(object value)
        {
            if (!(value is Unit))
            {
                return false;
            }

            return (((Unit)(value)).Value >= 0);
        }

        public double Value
        {
            get
            {
                return this.value;
            }
        }
    }
}
