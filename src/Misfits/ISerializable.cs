/*
 * Contract for objects that write their state to a string and restore it from one.
 */
namespace Misfits
{
    public interface ISerializable
    {
        string Serialize();

        void Deserialize(string in_data);
    }
}
