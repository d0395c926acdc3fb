/*
 * One line of a sales document: item, warehouse, names, memo, price, discount and discount
 * percent, quantity and returned quantity.
 */
using System;
using TPro3API.Objects.POS;

namespace TPro3API.Objects.SalesDocuments
{
    public sealed class LineItem : Related
    {

        public SalesDocument SalesDocument { get; private set; } // Readonly
        public PosItem PosItem { get; set; }
        public PosWarehouse PosWarehouse { get; set; }
        public Field<string> ItemDisplayName { get; set; }
        public Field<string> ItemName { get; set; }
        public string Memo { get; set; }

        public Field<Decimal> Price { get; set; }
        public Field<Decimal> Discount { get; set; }
        public Field<Decimal> DiscountPercent { get; set; }
        public Field<int> Quantity { get; set; }
        public Field<int> ReturnedQuantity { get; set; }
        /// <summary>
        /// Extended has a private setter, as SalesDocument does, so callers read it but cannot
        /// assign it.
        /// </summary>
        public Field<decimal> Extended { get; private set; }

    }
}
