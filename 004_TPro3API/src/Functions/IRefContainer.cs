/*
 * Generic interface exposing a read-only RefName; Read<T> implements it.
 */
namespace TPro3API.Functions
{
    public interface IRefContainer<T>
    {
        string RefName { get; }
    }
}
