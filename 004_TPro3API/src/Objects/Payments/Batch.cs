/*
 * Records a payment batch for an account; status, sent volume and count, approval time and
 * approver have private setters, so callers only read them.
 */
using System;
namespace TPro3API.Objects.Payments
{
    public sealed class Batch : Core
    {
        public Gateway Gateway { get; set; }
        public Account Account { get; set; }
        public Status? Status { get; private set; }
        public Decimal VolumeSent { get; private set; }
        public Int32 CountSent { get; private set; }
        public string ReferenceID { get; set; }
        /// <summary>
        /// Not nullable, so it holds default(DateTimeOffset) until set.
        /// </summary>
        public DateTimeOffset ApprovedOn { get; private set; }
        public User ApprovedBy { get; private set; }
        public BatchType? BatchType { get; set; }
    }
}
