using System;
using System.IO;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Interfaces
{
    /// <summary>
    /// Reads and writes objects of the given type with the XmlSerializer.
    /// </summary>
    public class XmlSerializerService : ISerializerService
    {
        public object Deserialize(TextReader reader, Type type)
        {
            return new XmlSerializer(type).Deserialize(reader);
        }

        public void Serialize(object o, Type type, TextWriter writer)
        {
            new XmlSerializer(type).Serialize(writer, o);
        }
    }
}
