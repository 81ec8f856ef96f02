/*
 * Checks localisation and persistence of number-formatting settings. The enum converters and the
 * Part property of NumberValueParameter must yield German texts from the resources, CultureName
 * must normalise or reject culture names, and a parameter must keep its values through an XML
 * round trip via ts_Serialization. The German culture is passed to each converter call, so the
 * thread culture is never changed.
 */
using System.ComponentModel;
using System.Globalization;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class LocalizationTests
    {
        private static readonly CultureInfo German = new CultureInfo("de-DE");

        [Fact]
        public void EnumConverterAndPropertyNamesComeFromTheResources()
        {
            var converter = TypeDescriptor.GetConverter(typeof(NumberPart));
            Assert.Equal("Nachkommastellen", converter.ConvertToString(null, German, NumberPart.FractionalPart));
            // Conversion works both ways: the localised text maps back to the enum member.
            Assert.Equal(NumberPart.FractionalPart, converter.ConvertFromString(null, German, "Nachkommastellen"));
            Assert.Equal("Aufrunden", TypeDescriptor.GetConverter(typeof(RoundingRules)).ConvertToString(null, German, RoundingRules.RoundUp));

            // The display name and description of Part come from the resources, not from the
            // property name.
            var part = TypeDescriptor.GetProperties(typeof(NumberValueParameter))["Part"];
            Assert.Equal("Zahlenteil", part.DisplayName);
            Assert.Equal("Der Teil der Zahl, der ausgegeben wird.", part.Description);
        }

        /// <summary>
        /// Setting CultureName fixes the case of a known name ("DE-de" becomes "de-DE") and accepts
        /// "invariant". An unknown name or null leaves it null rather than throwing.
        /// </summary>
        [Theory]
        [InlineData("invariant", "Invariant")]
        [InlineData("DE-de", "de-DE")]
        [InlineData("no-such-culture", null)]
        [InlineData(null, null)]
        public void CultureNameSelectsTheCulture(string name, string expected)
        {
            var parameter = new NumberValueParameter { CultureName = name };
            Assert.Equal(expected, parameter.CultureName);
        }

        [Fact]
        public void ParameterSurvivesAnXmlRoundTrip()
        {
            // "Invariant" selects CultureInfo.InvariantCulture, and the format text "words"
            // switches FormatAsWords on. The copy must keep all four values.
            var parameter = new NumberValueParameter { CultureName = "Invariant", Part = NumberPart.IntegralPart, FractionalDigits = 3, Format = "words" };
            var copy = ts_Serialization.DeserializeFromXmlString<NumberValueParameter>(ts_Serialization.SerializeToXmlString(parameter));
            Assert.Equal(CultureInfo.InvariantCulture, copy.Culture);
            Assert.Equal(NumberPart.IntegralPart, copy.Part);
            Assert.Equal(3, copy.FractionalDigits);
            Assert.True(copy.FormatAsWords);
        }
    }
}
