/*
 * Places one PosItem in a PosConfiguration at an integer Position, under a gateway.
 */
namespace TPro3API.Objects.POS
{
    public class PosConfigurationItem : Core
    {
        public Gateway Gateway { get; set; }
        public PosConfiguration PosConfiguration { get; set; }
        public PosItem PosItem { get; set; }
        public Field<int> Position { get; set; }
    }
}
