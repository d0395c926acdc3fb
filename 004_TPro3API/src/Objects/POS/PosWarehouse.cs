/*
 * A named POS warehouse carrying a free-text ReferenceID string.
 */
using System;

namespace TPro3API.Objects.POS
{
    public sealed class PosWarehouse : Related
    {
        public String ReferenceID { get; set; }
    }
}
