/*
 * Abstract base for ACH responses, so only subclasses are created: ties a response code and
 * description to a gateway, account and transaction.
 */
using TPro3API.Objects.Payments;

namespace TPro3API.Objects.Reports
{
    public abstract class AchResponse : Core
    {
        public Gateway Gateway { get; set; }
        public Account Account { get; set; }
        public Transaction Transaction { get; set; }
        public Field<string> ResponseCode { get; set; }
        public Field<string> ResponseDescription { get; set; }
    }
}
