/*
 * Ties a settlement to a gateway and an account; it holds nothing more.
 */
namespace TPro3API.Objects.Payments
{
    public sealed class Settlement : Core
    {
        public Gateway Gateway { get; set; }
        public Account Account { get; set; }
    }
}
