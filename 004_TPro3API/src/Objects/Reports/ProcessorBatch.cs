/*
 * Holds one processor batch for a gateway and account: merchant, batch number, close time, total
 * count, net deposit and nested detail rows.
 */
using System;
using System.Collections.Generic;
using TPro3API.Objects;
using TPro3API.Objects.POS;

namespace TPro3API.Objects.Reports
{
    public class ProcessorBatch: Core
    {
        /// <summary>
        /// This Field&lt;Guid&gt; ID hides the ID inherited through Core.
        /// </summary>
        public Field<Guid> ID { get; set; }
        public DateTime CycleDate { get; set; }
        public Gateway Gateway { get; set; }
        public Account Account { get; set; }
        public Field<String> MerchantNumber { get; set; }
        public Field<String> MerchantName { get; set; }
        public Field<String> BatchNumber { get; set; }
        public DateTime ClosedOn { get; set; }
        public Field<Int32> TotalCount { get; set; }
        public Field<Decimal> NetDeposit { get; set; }

        /// <summary>
        /// Details has no initializer, so it is null until assigned.
        /// </summary>
        [XArray(IsNested=true)]
        public List<ProcessorBatchDetail> Details { get; set; }
    }
}
