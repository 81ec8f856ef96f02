/*
 * Turns objects into XML strings with XmlSerializer and back, and reads and writes those strings
 * to files. Generic overloads pass typeof(T) on to the Type-based methods. The Try methods turn
 * empty input or any deserialization error into false plus a default value, while the plain
 * methods let exceptions through. The file methods build on the string methods and wrap errors in
 * a new Exception.
 */
namespace Jalbeno.Framework.Tools {
    using System;
    using System.Text;
    using System.IO;
    using System.Xml.Serialization;
    using Jalbeno.Framework.Extensions;
    using System.Xml.XPath;
    using Jalbeno.Framework.IO;

    public static class ts_Serialization {
        #region serialize
        /// <summary>
        /// StringWriter reports UTF-16 as its encoding, so this overload's XML declaration names
        /// UTF-16.
        /// </summary>
        public static string SerializeToXmlString<T>(T data) {
            using (StringWriter stringWriter = new StringWriter()) {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof (T));
                xmlSerializer.Serialize(stringWriter, data);
                return stringWriter.ToString();
            }
        }

        public static string SerializeToXmlString(Type dataType, object data, Encoding encoding) {
            // The result is still a .NET string, so the bytes only match the declared encoding if
            // the caller writes them with that same encoding, as SaveObjectToFile does.
            using (StringWriterWithEncoding stringWriter = new StringWriterWithEncoding(encoding)) {
                XmlSerializer xmlSerializer = new XmlSerializer(dataType);
                xmlSerializer.Serialize(stringWriter, data);
                return stringWriter.ToString();
            }
        }

        public static string SerializeToXmlString<T>(T data, Encoding encoding) {
            return SerializeToXmlString(typeof (T), data, encoding);
        }
        #endregion serialize

        #region deserialize
        public static bool TryDeserializeFromXmlString(Type dataType, string serializedData, out object data) {
            // Null or empty input returns false without creating a serializer.
            if (string.IsNullOrEmpty(serializedData)) {
                data = dataType.GetDefault();
                return false;
            } else
                using (StringReader stringReader = new StringReader(serializedData)) {
                    XmlSerializer xmlSerializer = new XmlSerializer(dataType);

                    bool ok;
                    try {
                        data = xmlSerializer.Deserialize(stringReader);
                        ok = true;
                    } catch {
                        data = dataType.GetDefault();
                        ok = false;
                    }

                    return ok;
                }
        }

        public static bool TryDeserializeFromXmlString<T>(string serializedData, out T data) {
            object dataout;
            var ok = TryDeserializeFromXmlString(typeof (T), serializedData, out dataout);
            // The cast runs on both the success and the failure path.
            data = (T) dataout;
            return ok;
        }

        public static T DeserializeFromXmlString<T>(string serializedData) {
            return (T) DeserializeFromXmlString(typeof (T), serializedData);
        }

        public static T DeserializeFromXmlString<T>(string serializedData, Func<T> defaultValue) {
            // defaultValue is called only when deserialization fails, including for null or empty
            // input.
            Requires.NotNull(defaultValue, "defaultValue");

            T value;
            if (TryDeserializeFromXmlString(serializedData, out value)) {
                return value;
            } else {
                return defaultValue();
            }
        }
        public static object DeserializeFromXmlString(Type objectType, string objectData) {
            // Unlike the Try variant, any parse or type error propagates to the caller.
            using (StringReader stringReader = new StringReader(objectData)) {
                XmlSerializer xmlSerializer = new XmlSerializer(objectType);
                return xmlSerializer.Deserialize(stringReader);
            }
        }
        #endregion deserialize

        #region serializer for file
        public static T LoadObjectFromFile<T>(string source, Encoding encoding) {
            // The existence check sits outside the try, so a missing file gives a
            // FileNotFoundException that is not wrapped.
            if (!File.Exists(source))
                throw new FileNotFoundException("Die Datei konnte nicht gefunden werden.", source);

            try {
                string strFileContent = File.ReadAllText(source, encoding);
                return DeserializeFromXmlString<T>(strFileContent);
            } catch(Exception ex) {
                // Read and parse errors become a plain Exception whose message has the inner
                // message appended; the original is kept as InnerException.
                throw new Exception("Die Daten konnten nicht eingelesen werden: " + ex.Message, ex);
            }
        }

        public static void SaveObjectToFile<T>(T obj, string destination, Encoding encoding) {
            try {
                // The same encoding is used for serializing and for writing, which keeps the
                // file's bytes consistent with its XML declaration.
                File.WriteAllText(destination, SerializeToXmlString(obj, encoding), encoding);
            } catch (Exception ex) {
                throw new Exception("Die Daten konnten nicht gespeichert werden: " + ex.Message, ex);
            }
        }
        #endregion serializer for file
    }
}
