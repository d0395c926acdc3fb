/*
 * ACH response kind that adds no fields to AchResponse; its type alone sets it apart.
 */
namespace TPro3API.Objects.Reports
{
    public class AchNotificationOfChange : AchResponse
    {

    }
}
