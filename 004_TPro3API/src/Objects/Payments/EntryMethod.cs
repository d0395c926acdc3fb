/*
 * Named entry method whose Code has a private setter, so callers only read it.
 */
namespace TPro3API.Objects.Payments
{
    public class EntryMethod : Related
    {
        public Field<string> Code { get; private set; }
    }
}
