/*
 * Restarts the inherited fade each time this object becomes active.
 */
namespace Animation.Fade
{
    /// <summary>
    /// Activeが変わった時にFade処理を行う
    /// </summary>
    public class UIFadeOnEnable : UIFadeBase
    {
        private void OnEnable()
        {
            base.Play();
        }
    }
}
