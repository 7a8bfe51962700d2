using System;
using System.IO;

namespace Daldevel.Rpc.Serialization
{
    public interface IArgumentSerializer
    {
        void Serialize(object obj, Type type, MemoryStream stream);

        // Reads exactly one value: arguments follow each other in the stream.
        object Deserialize(Type type, MemoryStream stream);
    }
}
