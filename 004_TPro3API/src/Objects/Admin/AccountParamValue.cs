namespace TPro3API.Objects.Admin
{
    ///
    /// On AccoutType page, this is the value you the user sets for an associated AccountTypeParam
    ///

    internal class AccountParamValue : Core
    {
        public Account Account { get; set; }
        public AccountTypeParam AccountTypeParam { get; set; }
        public string Value { get; set; }
    }
}
