/*
 * Holds a gateway's client ID, display and personal names, postal address, phone, fax and email, a
 * sandbox flag and an optional ErpSystem.
 */
namespace TPro3API.Objects
{
    public sealed class Gateway : Related
    {
        public Field<string> ClientID { get; set; }
        public Field<string> DisplayName { get; set; }
        public Field<string> FirstName { get; set; }
        public Field<string> LastName { get; set; }
        /// <summary>
        /// Address1 alone names its element, address; Address2 and the other properties carry no
        /// XElement attribute.
        /// </summary>
        [XElement("address")]
        public Field<string> Address1 { get; set; }
        public Field<string> Address2 { get; set; }
        public Field<string> City { get; set; }
        public Field<string> State { get; set; }
        public Field<string> Zipcode { get; set; }
        public Field<string> Country { get; set; }
        public Field<string> Phone { get; set; }
        public Field<string> Fax { get; set; }
        public Field<string> EmailAddress { get; set; }
        public Field<bool> IsSandbox { get; set; }
        public ErpSystem? ErpSystem { get; set; }
    }
}
