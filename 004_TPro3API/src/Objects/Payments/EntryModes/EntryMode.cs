/*
 * Base entry mode; its internal constructor limits subclasses to this assembly, and Address and
 * Zipcode are readable only by subclasses.
 */
namespace TPro3API.Objects.Payments.EntryModes
{
    public abstract class EntryMode
    {
        internal EntryMode() { }
        public string Address { protected get; set; }
        public string Zipcode { protected get; set; }
    }
}
