namespace Garrotra.Logics
{
    /// <summary>
    /// This component is Dummy. Preview in UI.
    /// </summary>
    public class DummyPreview : UnityEngine.MonoBehaviour
    {
    }
}
