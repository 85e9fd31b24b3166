/*
 * Button trigger whose click passes an int set in the inspector to the receiver.
 */
namespace Trigger
{
    public class UIButtonIntTrigger : UIButtonArgTrigger<int>
    {
    }
}
