/*
 * Holds one chargeback report row: merchant, ChnHash and ChnCrypt strings, reference and sequence
 * numbers, amount, type, reason and dates. Every property has a private setter, so callers only
 * read it. It extends RefObject directly with a plain Guid ID, and Amount is a Double.
 */
using System;
using TPro3API.Objects;

namespace TPro3API.Objects.Reports
{
    public sealed class Chargeback : RefObject
    {
        public Guid ID { get; private set; }
        public DateTime CycleDate { get; private set; }
        public String MerchantNumber { get; private set; }
        public String MerchantName { get; private set; }
        public string ChnHash { get; private set; }
        public string ChnCrypt { get; private set; }
        public Int32 CryptTypeID { get; private set; }
        public string ReferenceNumber { get; private set; }
        public string SequenceNumber { get; private set; }
        public Double Amount { get; private set; }
        public String TransactionType { get; private set; }
        public CardType? CardType { get; private set; }
        public String ChargebackReason { get; private set; }
        public DateTimeOffset TranDate { get; private set; }
        public DateTimeOffset ChargebackProcessDate { get; private set; }
    }
}
