/*
 * Links one User to one UserGroup; the class carries the element name user_usergroup.
 */
namespace TPro3API.Objects.Permissions
{
    [XElement("user_usergroup")]
    public class UserUserGroup : Core
    {
        #region Public Properties
        public UserGroup UserGroup { get; set; }
        public User User { get; set; }
        #endregion
    }
}
