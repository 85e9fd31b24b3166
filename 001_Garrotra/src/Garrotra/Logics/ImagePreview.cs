using UnityEngine;
using UnityEngine.UI;

namespace Garrotra.Logics
{
    /// <summary>
    /// Display Image Asset in UI.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class ImagePreview : MonoBehaviour
    {
    }
}
