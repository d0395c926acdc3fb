/*
 * ACH response kind with no fields of its own beyond AchResponse.
 */
namespace TPro3API.Objects.Reports
{
    public class AchReject : AchResponse
    {

    }
}
