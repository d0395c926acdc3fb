/*
 * Holds one retrieval request row: merchant, request date and type, ChnHash and ChnCrypt strings,
 * amount, sequence and reference numbers, original transaction date and reasons. All properties
 * have private setters. Like Chargeback it extends RefObject with a plain Guid ID, but its
 * CryptTypeID is a String where Chargeback's is Int32.
 */
using System;
using TPro3API.Objects;

namespace TPro3API.Objects.Reports
{
    public sealed class Retrieval : RefObject
    {
        public Guid ID { get; private set; }
        public DateTime CycleDate { get; private set; }
        public String MerchantNumber { get; private set; }
        public String MerchantName { get; private set; }
        public DateTimeOffset RequestDate { get; private set; }
        public String ChnHash { get; private set; }
        public String ChnCrypt { get; private set; }
        public String CryptTypeID { get; private set; }
        public Double Amount { get; private set; }
        public String RequestType { get; private set; }
        public String SeqNumber { get; private set; }
        public String ReferenceNumber { get; private set; }
        public DateTimeOffset OrigTranDate { get; private set; }
        public String RetrievalReason { get; private set; }
        public String ChargebackReason { get; private set; }
    }
}
