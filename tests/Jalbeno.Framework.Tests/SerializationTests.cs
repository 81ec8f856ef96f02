/*
 * Checks the XML helpers of ts_Serialization: round trips through strings and files, the encoding
 * named in the XML declaration, and how bad input is handled. Sample has a name with non-ASCII
 * characters, so each round trip also shows that those characters survive the chosen encoding. The
 * strict loaders throw on bad input, while the Try overloads and the overload with a fallback
 * return false, the type's default or the supplied object.
 */
using System;
using System.IO;
using System.Text;
using Jalbeno.Framework.Tools;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class SerializationTests
    {
        public class Item
        {
            public string Name;
            public int Count;
        }

        private static readonly Item Sample = new Item { Name = "Größe", Count = 3 };

        [Fact]
        public void XmlString_RoundTrip()
        {
            var xml = ts_Serialization.SerializeToXmlString(Sample);
            var item = ts_Serialization.DeserializeFromXmlString<Item>(xml);

            Assert.Equal(Sample.Name, item.Name);
            Assert.Equal(Sample.Count, item.Count);
        }

        [Theory]
        [InlineData("utf-8", "utf-8")]
        [InlineData("iso-8859-1", "iso-8859-1")]
        [InlineData(null, "utf-16")] // keine Kodierung: die des StringWriter
        public void XmlString_DeclaresEncoding(string encoding, string declared)
        {
            var xml = ts_Serialization.SerializeToXmlString(Sample, encoding == null ? null : Encoding.GetEncoding(encoding));

            // StartsWith requires the declaration to be the very first text, with the encoding
            // name written in lower case.
            Assert.StartsWith($"<?xml version=\"1.0\" encoding=\"{declared}\"?>", xml);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("<Item><Name>a</Nam")]
        [InlineData("<Anderes />")]
        public void TryDeserialize_BadInputGivesDefault(string xml)
        {
            // Null, empty, truncated and wrongly rooted XML all count as failures for a reference
            // type and a value type alike: the out value becomes null or 0, and the overload with
            // a factory returns the factory's object.
            Assert.False(ts_Serialization.TryDeserializeFromXmlString(xml, out Item item));
            Assert.Null(item);
            Assert.False(ts_Serialization.TryDeserializeFromXmlString(xml, out int number));
            Assert.Equal(0, number);
            Assert.Same(Sample, ts_Serialization.DeserializeFromXmlString(xml, () => Sample));
        }

        [Fact]
        public void Deserialize_BadInputThrows()
        {
            // A well-formed document with the wrong root element makes the non-Try overload throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => ts_Serialization.DeserializeFromXmlString<Item>("<Anderes />"));
        }

        [Fact]
        public void File_RoundTripInGivenEncoding()
        {
            // GetTempFileName creates an empty file; the finally block deletes it even when an
            // assertion fails.
            var path = Path.GetTempFileName();
            try
            {
                ts_Serialization.SaveObjectToFile(Sample, path, Encoding.GetEncoding("iso-8859-1"));

                var bytes = File.ReadAllBytes(path);
                // Decoding as ASCII is enough here because the declaration itself contains only
                // ASCII characters.
                Assert.Contains("encoding=\"iso-8859-1\"", Encoding.ASCII.GetString(bytes));
                Assert.Contains((byte)0xF6, bytes); // ö als ein Byte
                Assert.Equal(Sample.Name, ts_Serialization.LoadObjectFromFile<Item>(path, Encoding.GetEncoding("iso-8859-1")).Name);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadObjectFromFile_MissingOrBadFile()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "kein XML");
                // Non-XML content surfaces as a plain Exception carrying the underlying error as
                // InnerException; Assert.Throws demands exactly that type, not a subclass.
                var ex = Assert.Throws<Exception>(() => ts_Serialization.LoadObjectFromFile<Item>(path, Encoding.UTF8));
                Assert.NotNull(ex.InnerException);
            }
            finally
            {
                File.Delete(path);
            }

            // The file was deleted in the finally block, so the same path now tests a missing
            // file, which throws FileNotFoundException directly.
            Assert.Throws<FileNotFoundException>(() => ts_Serialization.LoadObjectFromFile<Item>(path, Encoding.UTF8));
        }
    }
}
