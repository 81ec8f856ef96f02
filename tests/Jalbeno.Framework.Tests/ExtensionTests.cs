/*
 * Checks framework extension methods with fixed inputs: byte arrays to hex, shifting weekdays,
 * trimming file names, looking up attributes, inspecting types, reading and writing XML values,
 * appending to a StringBuilder, finding neutral cultures, getting bracket symbols, typed
 * DataObject access and service-provider helpers. The last test checks that the application base
 * path holds the framework library.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Extensions.DependencyInjection;
using Jalbeno.Framework.PlatformAbstractions;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class ExtensionTests
    {
        /// <summary>
        /// Each byte becomes two upper-case hex digits. The prefix adds a single "0x" in front, and
        /// an empty array gives an empty string.
        /// </summary>
        [Theory]
        [InlineData(new byte[] { 0x1F, 0xA0, 0x05 }, false, "1FA005")]
        [InlineData(new byte[] { 0xFF }, true, "0xFF")]
        [InlineData(new byte[0], false, "")]
        public void ToHexString(byte[] data, bool prefix, string expected)
        {
            Assert.Equal(expected, data.ToHexString(prefix));
        }

        /// <summary>
        /// Shifting wraps around the week in both directions. For example, Tuesday (2) − 15 = −13,
        /// which wraps to 1, Monday. Saturday (6) + 2 = 8, which wraps to 1, Monday.
        /// </summary>
        [Theory]
        [InlineData(DayOfWeek.Monday, -3, DayOfWeek.Friday)]
        [InlineData(DayOfWeek.Saturday, 2, DayOfWeek.Monday)]
        [InlineData(DayOfWeek.Tuesday, -15, DayOfWeek.Monday)]
        public void DayOfWeek_Shift(DayOfWeek day, int shift, DayOfWeek expected)
        {
            Assert.Equal(expected, day.Shift(shift));
        }

        /// <summary>
        /// Only the last extension is removed, a name without an extension is left unchanged, and
        /// the full-name form keeps the directory.
        /// </summary>
        [Theory]
        [InlineData("b.tar.gz", "b.tar")]
        [InlineData("ohne", "ohne")]
        public void FileInfo_WithoutExtension(string name, string expected)
        {
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), name));

            Assert.Equal(expected, file.NameWithoutExtension());
            Assert.Equal(Path.Combine(file.DirectoryName, expected), file.FullNameWithoutExtension());
        }

        /// <summary>
        /// The attribute is placed only on Base, so Derived can show whether lookups search
        /// inherited attributes.
        /// </summary>
        [Description("Basis")]
        private class Base { }

        private class Derived : Base { }

        [Fact]
        public void MemberInfo_CustomAttributes()
        {
            // The default overload finds the attribute inherited from Base. Passing false limits
            // the search to Derived itself, which has none.
            Assert.Equal("Basis", typeof(Derived).GetCustomAttribute<DescriptionAttribute>().Description);
            Assert.Null(typeof(Derived).GetCustomAttribute<DescriptionAttribute>(false));
            Assert.Single(typeof(Base).GetCustomAttributes<DescriptionAttribute>(true));
        }

        /// <summary>
        /// A nullable numeric type counts as numeric, while a nullable enum counts as neither
        /// numeric nor plain nullable-only. GetDefault returns default(T): 0, '\0' and false for
        /// these value types, and null for the nullable and reference types.
        /// </summary>
        [Theory]
        [InlineData(typeof(int), true, false, false, 0)]
        [InlineData(typeof(double?), true, true, false, null)]
        [InlineData(typeof(DayOfWeek?), false, true, true, null)]
        [InlineData(typeof(char), false, false, false, '\0')]
        [InlineData(typeof(bool), false, false, false, false)]
        [InlineData(typeof(string), false, false, false, null)]
        public void Type_Checks(Type type, bool numeric, bool nullable, bool nullableEnum, object defaultValue)
        {
            Assert.Equal(numeric, type.IsNumeric());
            Assert.Equal(nullable, type.IsNullable());
            Assert.Equal(nullableEnum, type.IsNullableEnum());
            Assert.Equal(defaultValue, type.GetDefault());
        }

        [Fact]
        public void IsNumeric_takes_decimal_and_no_other_struct()
        {
            // decimal counts as numeric, but other structs such as bool? and KeyValuePair do not.
            Assert.True(typeof(decimal).IsNumeric());
            Assert.False(typeof(bool?).IsNumeric());
            Assert.False(typeof(KeyValuePair<int, int>).IsNumeric());
        }

        /// <summary>
        /// "1" and "TRUE" read as true, ignoring case. "0" and unrecognised text such as "ja" read
        /// as false rather than throwing.
        /// </summary>
        [Theory]
        [InlineData("1", true)]
        [InlineData("TRUE", true)]
        [InlineData("0", false)]
        [InlineData("ja", false)]
        public void XmlReader_ReadsElementValues(string boolean, bool expected)
        {
            var xml = $"<r><e>Curly</e><b>{boolean}</b><i>-42</i></r>";
            using (var reader = XmlReader.Create(new StringReader(xml)))
            {
                // Each Read…ElementString call consumes its named element, so the three calls must
                // follow the document order e, b, i.
                reader.ReadStartElement("r");
                Assert.Equal(BracketType.Curly, reader.ReadEnumElementString<BracketType>("e"));
                Assert.Equal(expected, reader.ReadBooleanElementString("b"));
                Assert.Equal(-42, reader.ReadIntegerElementString("i"));
            }
        }

        [Fact]
        public void XmlWriter_WritesValues()
        {
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("r");
                writer.WriteIntAttributeString("n", -5);
                writer.WriteBooleanAttributeString("f", true);
                writer.WriteElementStringIfNotEmpty("leer", "");
                writer.WriteElementStringIfNotEmpty("v", "x");
                writer.WriteEndElement();
            }

            // The int is written as "-5" and the bool in lower case. The element with an empty
            // value is left out completely, not written empty.
            Assert.Equal("<r n=\"-5\" f=\"true\"><v>x</v></r>", sb.ToString());
        }

        [Fact]
        public void StringBuilder_AppendLineIfNotEmpty()
        {
            // Empty and null strings add nothing, not even a line break. Each call returns the
            // builder, which allows chaining.
            var sb = new StringBuilder().AppendLineIfNotEmpty("a").AppendLineIfNotEmpty("").AppendLineIfNotEmpty(null);

            Assert.Equal("a" + Environment.NewLine, sb.ToString());
        }

        [Theory]
        [InlineData("de-DE", "de")]
        [InlineData("de", "de")]
        [InlineData("", "")]
        public void Culture_GetNeutralCulture(string culture, string expected)
        {
            // A specific culture maps to its neutral parent. A neutral culture and the invariant
            // culture (empty name) map to themselves.
            Assert.Equal(expected, new CultureInfo(culture).GetNeutralCulture().Name);
        }

        /// <summary>
        /// An undefined value such as 99 falls back to round brackets, the same as Default.
        /// </summary>
        [Theory]
        [InlineData(BracketType.Default, "()")]
        [InlineData(BracketType.Square, "[]")]
        [InlineData(BracketType.Curly, "{}")]
        [InlineData(BracketType.Chevron, "<>")]
        [InlineData((BracketType)99, "()")]
        public void Bracket_Symbols(BracketType type, string expected)
        {
            var symbols = type.GetOpeningAndClosingSymbols();

            Assert.Equal(expected, $"{symbols.Item1}{symbols.Item2}");
        }

        [Fact]
        public void DataObject_TypedData()
        {
            IDataObject data = new DataObject();
            data.SetData<Exception>(new ArgumentException("x")); // unter dem Namen von Exception

            // The data is stored under the format name of the type argument, not the object's
            // runtime type. So asking for ArgumentException finds nothing, and asking for a
            // missing int gives default 0 rather than null.
            Assert.Equal("x", data.GetData<Exception>().Message);
            Assert.Null(data.GetData<ArgumentException>());
            Assert.Equal(0, data.GetData<int>());
        }

        /// <summary>
        /// The plain lookup returns null but the required lookup returns 42, so the last
        /// GetRequiredService assertion shows the helper takes the ISupportRequiredService path.
        /// </summary>
        private class RequiredProvider : IServiceProvider, ISupportRequiredService
        {
            public object GetService(Type serviceType) => null;
            public object GetRequiredService(Type serviceType) => 42;
        }

        [Fact]
        public void ServiceProvider_Helpers()
        {
            var container = new ServiceContainer();
            container.AddService(typeof(string), "a");
            // GetServices<string> and GetServices(typeof(string)) both resolve the
            // IEnumerable<string> registration.
            container.AddService(typeof(IEnumerable<string>), new[] { "b", "c" });

            Assert.Equal("a", container.GetService<string>());
            Assert.Null(container.GetService<Uri>());
            Assert.Equal(new[] { "b", "c" }, container.GetServices<string>());
            Assert.Equal(new[] { "b", "c" }, container.GetServices(typeof(string)));
            // A missing required service throws InvalidOperationException naming the type. A null
            // provider throws ArgumentNullException.
            Assert.Contains("Uri", Assert.Throws<InvalidOperationException>(() => container.GetRequiredService<Uri>()).Message);
            Assert.Equal(42, new RequiredProvider().GetRequiredService<int>());
            Assert.Throws<ArgumentNullException>(() => ((IServiceProvider)null).GetRequiredService<string>());
        }

        [Fact]
        public void ApplicationBasePath_HoldsLibrary()
        {
            // The base path is the directory that holds the framework assembly.
            Assert.True(File.Exists(Path.Combine(ApplicationEnvironment.ApplicationBasePath, "Jalbeno.Framework.dll")));
        }
    }
}
