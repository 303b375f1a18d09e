/*
 * Checks Unit parsing, conversion to pixels and the type converter, including empty and malformed
 * text.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ValmeMex.Windows;
using Xunit;

namespace ValmeMex.Tests
{
    public class UnitTests
    {
        /// <summary>
        /// A fixed culture makes 12.5 parse with a dot whatever the machine's settings.
        /// </summary>
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// A space before % is allowed, and the cm suffix still reads as a pixel count of 3.
        /// </summary>
        [Theory]
        [InlineData("50%", 50, UnitType.Percentage)]
        [InlineData("50 %", 50, UnitType.Percentage)]
        [InlineData("12px", 12, UnitType.Pixel)]
        [InlineData("7", 7, UnitType.Pixel)]
        [InlineData("3cm", 3, UnitType.Pixel)]
        public void Parse_ReadsNumberAndSuffix(string text, double value, UnitType type)
        {
            Unit unit = Unit.Parse(text, Invariant);
            Assert.Equal(value, unit.Value);
            Assert.Equal(type, unit.Type);
            Assert.False(unit.IsEmpty);
        }

        [Fact]
        public void Parse_EmptyTextIsEmpty_AndTextWithoutNumberFails()
        {
            Assert.True(Unit.Parse("", Invariant).IsEmpty);
            Assert.Equal(Unit.Empty, Unit.Parse(null, Invariant));
            // A suffix with no number, or a malformed number, throws FormatException instead of
            // giving an empty unit.
            Assert.Throws<FormatException>(() => Unit.Parse("%", Invariant));
            Assert.Throws<FormatException>(() => Unit.Parse("1-2px", Invariant));
        }

        [Fact]
        public void GetPixels_TakesPercentageOfWidth()
        {
            // A percentage scales by the width passed in, 25% of 200 being 50; a pixel unit
            // ignores it.
            Assert.Equal(50, Unit.Percentage(25).GetPixels(200));
            Assert.Equal(12, Unit.Pixel(12).GetPixels(200));
            // Empty is distinct from a zero-pixel unit.
            Assert.NotEqual(Unit.Empty, Unit.Pixel(0));
        }

        [Fact]
        public void Converter_FromTypeDescriptor_RoundTrips()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Unit));
            Assert.IsType<UnitConverter>(converter);

            Assert.Equal(Unit.Percentage(12.5), converter.ConvertFrom(null, Invariant, "12.5%"));
            // Surrounding spaces are trimmed, and whitespace alone converts to Empty.
            Assert.Equal(Unit.Pixel(8), converter.ConvertFrom(null, Invariant, " 8px "));
            Assert.Equal(Unit.Empty, converter.ConvertFrom(null, Invariant, "   "));

            Assert.Equal("12.5%", converter.ConvertTo(null, Invariant, Unit.Percentage(12.5), typeof(string)));
            Assert.Equal("8px", converter.ConvertTo(null, Invariant, Unit.Pixel(8), typeof(string)));
            Assert.Equal(string.Empty, converter.ConvertTo(null, Invariant, Unit.Empty, typeof(string)));
        }
    }
}
