/*
 * A kind of POS item; it adds nothing to what Related provides.
 */
namespace TPro3API.Objects.POS
{
    public sealed class PosItemType : Related
    {
    }
}
