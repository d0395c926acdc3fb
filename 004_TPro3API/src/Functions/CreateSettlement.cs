/*
 * Function object carrying a single Account, which callers can set but not read back.
 */
using TPro3API.Objects;

namespace TPro3API.Functions
{
    public class CreateSettlement : IFunction
    {
        public Account Account { private get; set; }
    }
}
