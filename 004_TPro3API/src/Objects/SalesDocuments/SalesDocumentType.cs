/*
 * A kind of sales document; it adds nothing to what Related provides.
 */
namespace TPro3API.Objects.SalesDocuments
{
    public sealed class SalesDocumentType : Related
    {
    }
}
