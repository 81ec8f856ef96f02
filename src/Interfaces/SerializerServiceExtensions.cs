/*
 * Generic wrappers over ISerializerService that pass typeof(T), the static type and not o's
 * runtime type; the deserialized object is cast to T.
 */
using System.IO;

namespace Jalbeno.Framework.Interfaces
{
    public static class SerializerServiceExtensions
    {
        public static T Deserialize<T>(this ISerializerService service, TextReader reader)
        {
            return (T)service.Deserialize(reader, typeof(T));
        }

        public static void Serialize<T>(this ISerializerService service, T o, TextWriter writer)
        {
            service.Serialize(o, typeof(T), writer);
        }
    }
}
