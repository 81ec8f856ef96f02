/*
 * Exports a TsDocument as XML text serialized with UTF-8 encoding, either to a named file or onto
 * a caller's stream, and names the format by the xml extension and a resource description.
 */
using System.IO;
using System.Text;
using Jalbeno.Framework.Properties;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Document
{
    public class TsDocumentToXmlExporter : ITsDocumentExporter
    {
        #region ITsDocumentExporter Members

        public string FileExtension
        {
            get { return "xml"; }
        }

        public string Description
        {
            get { return Resources.TsDocumentToXmlExporter_Description; }
        }


        public void Save(TsDocument document, string filename, string templateFileName= null)
        {
            var xmlString= ts_Serialization.SerializeToXmlString(document, Encoding.UTF8);
            // File.WriteAllText creates or overwrites the file and writes the text as UTF-8.
            File.WriteAllText(filename,xmlString);
        }

        public void Save(TsDocument document, Stream stream, string templateFileName = null)
        {
            var xmlString = ts_Serialization.SerializeToXmlString(document, Encoding.UTF8);

            // A stream takes bytes, so the text is encoded to UTF-8 again; the bytes go at the
            // stream's current position, and the stream is neither flushed nor closed here.
            var bytes = Encoding.UTF8.GetBytes(xmlString);

            stream.Write(bytes,0,bytes.Length);
            
        }

        #endregion ITsDocumentExporter Members
    }
}
