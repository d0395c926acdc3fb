namespace TPro3API.Objects
{
    /// <summary>
    /// Contact of a customer, such as its billing contact. Name identifies it within the
    /// customer.
    /// </summary>
    public sealed class Contact : Related
    {
        public Customer Customer { get; set; }
        /// <summary>
        /// Written as "contacttype".
        /// </summary>
        [XElement("contacttype")]
        public ContactType? Type { get; set; }
        public Field<string> FirstName { get; set; }
        public Field<string> LastName { get; set; }
        public Field<string> CompanyName { get; set; }
        public Field<string> Address1 { get; set; }
        public Field<string> Address2 { get; set; }
        public Field<string> City { get; set; }
        public Field<string> State { get; set; }
        public Field<string> Zipcode { get; set; }
        public Field<string> Phone1 { get; set; }
        public Field<string> Email1 { get; set; }
    }
}
