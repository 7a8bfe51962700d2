/*
 * Writes itself to, or reads itself from, the custom binary streams.
 */
namespace Daldevel.Rpc.Serialization
{
    internal interface ISerializable
    {
        void Serialize(CustomBinaryWriter writer);

        void Deserialize(CustomBinaryReader reader);
    }
}
