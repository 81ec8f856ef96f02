/*
 * Declares reading and writing objects of a runtime type through text readers and writers.
 */
using System;
using System.IO;

namespace Jalbeno.Framework.Interfaces
{
    public interface ISerializerService
    {
        object Deserialize(TextReader reader, Type type);

        void Serialize(object o, Type type, TextWriter writer);
    }
}
