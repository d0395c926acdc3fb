/*
 * Parameter definition tied to an AccountType, with a default value, description, error message,
 * position and regex format string; the class is internal to this assembly.
 */
namespace TPro3API.Objects.Admin
{
    internal class AccountTypeParam : Related
    {
        public AccountType AccountType { get; set; }
        public Field<string> DefaultValue { get; set; }
        public Field<string> Description { get; set; }
        public Field<string> ErrorMessage { get; set; }
        public Field<int> Position { get; set; }
        public Field<string> RegexFormat { get; set; }
    }
}
