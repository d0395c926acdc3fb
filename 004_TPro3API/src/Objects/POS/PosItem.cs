/*
 * A named POS item: display name, description, SKU, price, tax flag, type, unit, inventory and
 * adjustable-price flags, status, and nested stock rows per warehouse.
 */
using System;
using System.Collections.Generic;

namespace TPro3API.Objects.POS
{
    public sealed class PosItem : Related
    {
        public String DisplayName { get; set; }
        public String Description { get; set; }
        public String Sku { get; set; }
        public Field<decimal> Price { get; set; }
        public Field<bool> IsTaxable { get; set; }
        [XElement("positemtype")]
        public PosItemType Type { get; set; }
        [XArray(IsNested = true)]
        public List<PosInventory> Inventory { get; set; }
        public String Unit { get; set; }
        public Field<bool> IsNonInventory { get; set; }
        public Field<bool> HasAdjustablePrice { get; set; }
        public Status? Status { get; set; }
        /// <summary>
        /// The constructor starts Inventory as an empty list, so entries can be added without a
        /// null check.
        /// </summary>
        public PosItem() : base()
        {
            this.Inventory = new List<PosInventory>();
        }
    }
}
