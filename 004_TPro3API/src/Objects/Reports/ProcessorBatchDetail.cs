/*
 * One transaction line in a ProcessorBatch: hash, date, type, amount and authorization code,
 * linked to its batch and transaction. Every setter is protected, so only this class and its
 * subclasses assign them.
 */
using System;
using TPro3API.Objects;
using TPro3API.Objects.Payments;

namespace TPro3API.Objects.Reports
{
    public class ProcessorBatchDetail : Core
    {
        public Field<Guid> ID { get; protected set; }
        public ProcessorBatch ProcessorBatch { get; protected set; }
        public Transaction Transaction { get; protected set; }
        public Field<String> Hash { get; protected set; }
        public DateTime TranDate { get; protected set; }
        public Field<String> TransactionType { get; protected set; }
        public Field<Decimal> Amount { get; protected set; }
        public Field<String> AuthorizationCode { get; protected set; }
    }
}
