using System;
using System.IO;
using System.Text;

namespace Jalbeno.Framework.IO {
    /// <summary>
    /// Custom string writer, allowing us to control the encoding of our
    /// string writer called from XmlSerializer.
    ///
    /// Note that there are not as many constructors as would normally exist
    /// for StringWriter, just the minimum we need.
    /// </summary> 
    public class StringWriterWithEncoding : StringWriter
    {
        public StringWriterWithEncoding (Encoding encoding) : base() 
        { m_encoding = encoding; }

        public StringWriterWithEncoding (IFormatProvider formatProvider,
                                         Encoding encoding) : base(formatProvider)
        { m_encoding = encoding; }

        public StringWriterWithEncoding (StringBuilder sb,
                                         Encoding encoding) : base(sb)
        { m_encoding = encoding; }

        public StringWriterWithEncoding (StringBuilder sb,
                                         IFormatProvider formatProvider,
                                         Encoding encoding) : base(sb, formatProvider)
        { m_encoding = encoding; }

        public override Encoding Encoding {
            get {
                // A null encoding from any constructor falls back to the StringWriter default.
                // XmlWriter takes the encoding named in the XML declaration from this property, so
                // this override is what changes that declaration.
                return (m_encoding == null) ? base.Encoding : m_encoding;
            }
        }
        private Encoding m_encoding;
    }

} // ns
