/*
 * Attaches an image string to a PosItem, with a flag marking the default image.
 */
namespace TPro3API.Objects.POS
{
    public class PosItemImage : Core
    {
        public Gateway Gateway { get; set; }
        [XElement("positem")]
        public PosItem Item { get; set; }
        public Field<bool> IsDefault { get; set; }
        public Field<string> Image { get; set; }
    }
}
