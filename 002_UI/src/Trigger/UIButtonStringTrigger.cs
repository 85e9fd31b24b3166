/*
 * Button trigger whose click passes a string set in the inspector to the receiver.
 */
namespace Trigger
{
    public class UIButtonStringTrigger : UIButtonArgTrigger<string>
    {
    }
}
