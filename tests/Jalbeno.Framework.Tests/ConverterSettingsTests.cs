/*
 * Tests converter settings: ConverterFieldContentSetting stores an IConverterFieldSetting as XML,
 * reads it back by type, falls back to a configured default on empty or broken XML, gives null for
 * types that are not settings, and sorts by Order; it also covers the generic serializer
 * extensions, FieldNameFilterOptions defaults and a drop-down converter's values.
 */
using System;
using System.IO;
using System.Linq;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Interfaces;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class ConverterSettingsTests
    {
        /// <summary>
        /// Configure sets the values the fallback tests expect, so a configured default can be told
        /// apart from a bare new instance.
        /// </summary>
        public class SampleSetting : IConverterFieldSetting
        {
            public string Name { get; set; }
            public int Size { get; set; }
            public void Configure() { Name = "default"; Size = 7; }
        }

        /// <summary>
        /// Only the Strings list is supplied here; the standard values and their support and
        /// exclusivity flags come from DropDownConverterBase.
        /// </summary>
        private class ColorConverter : DropDownConverterBase
        {
            protected override string[] Strings => new[] { "Rot", "Blau" };
        }

        [Fact]
        public void SetSettings_then_GetSettings_gives_the_stored_values()
        {
            var content = new ConverterFieldContentSetting();
            content.SetSettings(new SampleSetting { Name = "x", Size = 3 });
            // GetSettings takes a Type and returns object, hence the cast; the tuple compares both
            // properties in one assert.
            var back = (SampleSetting)content.GetSettings(typeof(SampleSetting));
            Assert.Equal(("x", 3), (back.Name, back.Size));
        }

        /// <summary>
        /// Null, empty and malformed XML (an unclosed tag) all take the default path instead of
        /// throwing.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("<kaputt")]
        public void Empty_or_unreadable_xml_gives_a_configured_default(string xml)
        {
            var back = (SampleSetting)new ConverterFieldContentSetting { XmlSetting = xml }.GetSettings(typeof(SampleSetting));
            Assert.Equal(("default", 7), (back.Name, back.Size));
        }

        /// <summary>
        /// Null, a type that does not implement the interface and the interface itself all give
        /// null, so only a concrete implementing type yields a setting.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData(typeof(string))]
        [InlineData(typeof(IConverterFieldSetting))]
        public void A_type_that_is_not_a_setting_gives_null(Type type)
        {
            Assert.Null(new ConverterFieldContentSetting().GetSettings(type));
        }

        [Fact]
        public void Settings_sort_by_Order_and_null_comes_first()
        {
            var list = new[] { 5, -2, 3 }.Select(o => new ConverterFieldContentSetting { Order = o }).ToList();
            list.Sort();
            Assert.Equal(new[] { -2, 3, 5 }, list.Select(s => s.Order));
            // CompareTo(null) is positive, so null sorts before any setting; a non-setting object
            // passed through the non-generic IComparable is treated the same way.
            Assert.True(list[0].CompareTo(null) > 0);
            Assert.True(((IComparable)list[0]).CompareTo("x") > 0);
        }

        [Fact]
        public void Generic_extensions_serialize_and_deserialize_by_T()
        {
            ISerializerService service = new XmlSerializerService();
            var writer = new StringWriter();
            service.Serialize(new SampleSetting { Name = "y", Size = 4 }, writer);
            // Deserialize<T> takes the target type from T, so no cast is needed.
            var back = service.Deserialize<SampleSetting>(new StringReader(writer.ToString()));
            Assert.Equal(("y", 4), (back.Name, back.Size));
        }

        [Fact]
        public void FieldNameFilterOptions_defaults()
        {
            var options = new FieldNameFilterOptions();
            // Defaults are an Importance.Medium filter, a search depth of 2 and sub-converters
            // included.
            Assert.Equal((Importance.Medium, 2, true), (options.ImportanceFilter, options.SearchDepth, options.WithSubConverter));
        }

        [Fact]
        public void DropDownConverter_offers_exactly_its_strings()
        {
            var converter = new ColorConverter();
            Assert.Equal(new[] { "Rot", "Blau" }, converter.GetStandardValues(null).Cast<string>());
            // Exclusive means a property grid offers only these values and no free text.
            Assert.True(converter.GetStandardValuesSupported(null) && converter.GetStandardValuesExclusive(null));
        }
    }
}
