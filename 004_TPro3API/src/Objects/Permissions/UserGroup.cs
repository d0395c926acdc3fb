/*
 * Named user group; all its data comes from Related, Name included.
 */
namespace TPro3API.Objects.Permissions
{
    public class UserGroup : Related
    {

    }
}
