
/*
 * A named user of a gateway with email, display and personal names, optional user type and status,
 * and a password field.
 */
namespace TPro3API.Objects
{
    public sealed class User : Related
    {
        public Gateway Gateway { get; set; }
        public Field<string> EmailAddress { get; set; }
        [XElement("usertype")]
        public Objects.UserType? Type { get; set; }

        public Field<string> DisplayName { get; set; }
        public Field<string> FirstName { get; set; }
        public Field<string> LastName { get; set; }

        public Status? Status { get; set; }
        /// <summary>
        /// Password carries the element name passhash.
        /// </summary>
        [XElement("passhash")]
        public Field<string> Password { get; set; }
    }
}
