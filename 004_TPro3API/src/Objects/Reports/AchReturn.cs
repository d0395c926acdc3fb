/*
 * ACH response kind that adds nothing to AchResponse's fields.
 */
namespace TPro3API.Objects.Reports
{
    public class AchReturn : AchResponse
    {

    }
}
