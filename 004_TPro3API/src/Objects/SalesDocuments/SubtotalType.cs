/*
 * A kind of subtotal; it adds nothing to what Related provides.
 */
namespace TPro3API.Objects.SalesDocuments
{
    public sealed class SubtotalType : Related
    {        
    }
}
