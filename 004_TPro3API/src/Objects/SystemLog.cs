/*
 * Log entry holding an application name and a message under a gateway.
 */
using System;
namespace TPro3API.Objects
{
    public class SystemLog : Core
    {
        public Gateway Gateway { get; set; }
        public String Application { get; set; }
        public String Message { get; set; }
    }
}
