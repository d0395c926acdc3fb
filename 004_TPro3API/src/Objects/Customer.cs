namespace TPro3API.Objects
{
    /// <summary>
    /// Customer record; Name is its customer number.
    /// </summary>
    public sealed class Customer : Related
    {
        public Field<string> DisplayName { get; set; }
    }
}
