/*
 * Records a POS device's register number, device ID, model and operating system, with its account
 * and warehouse; RegisterNumber defaults to zero.
 */
using System;

namespace TPro3API.Objects.POS
{
    public class PosDevice : Core
    {
        public Gateway Gateway { get; set; }
        public Int32 RegisterNumber { get; set; }        
        public string DeviceId { get; set; }
        public Account Account { get; set; }
        public PosWarehouse PosWarehouse { get; set; }
        public string Model { get; set; }
        public string OperatingSystem { get; set; }
    }
}
