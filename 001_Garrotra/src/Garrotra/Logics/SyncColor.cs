/*
 * Copies chosen color channels from a target Graphic onto this object's Graphic every LateUpdate,
 * and also on enable and disable, optionally inverting each copied channel.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Garrotra.Logics
{
    [RequireComponent(typeof(Graphic))]
    public class SyncColor : MonoBehaviour
    {
        [SerializeField] bool _syncR = false;
        [SerializeField] bool _syncG = false;
        [SerializeField] bool _syncB = false;
        [SerializeField] bool _syncA = false;
        /// <summary>
        /// An inverted channel is 1 minus the target's value, so a target alpha of 0.25 gives 0.75.
        /// </summary>
        [SerializeField] bool _reverceR = false;
        [SerializeField] bool _reverceG = false;
        [SerializeField] bool _reverceB = false;
        [SerializeField] bool _reverceA = false;
        [SerializeField] Graphic _target = null;
        Graphic _instance = null;

        Graphic Instance
			{
            get
			{
                // Looked up lazily and cached on first use.
                if(_instance == null)
				{
                    _instance = GetComponent<Graphic>();
				}
                return _instance;
            }
        }

        void OnEnable()
        {
            Sync();
        }
        void OnDisable()
        {
            Sync();
        }
        /// <summary>
        /// LateUpdate runs after Update, so changes made to the target in Update are copied the
        /// same frame.
        /// </summary>
        void LateUpdate()
        {
            Sync();
        }

        void Sync()
        {
            if (Instance != null && _target != null )
            {
                // Channels whose sync flag is off keep this Graphic's own value.
                var c0 = Instance.color;
                var c1 = _target.color;
                if (_syncR)
                {
                    c0.r = _reverceR ? (1 - c1.r) : c1.r;
                }
                if (_syncG)
                {
                    c0.g = _reverceG ? (1 - c1.g) : c1.g;
                }
                if (_syncB)
                {
                    c0.b = _reverceB ? (1 - c1.b) : c1.b;
                }
                if (_syncA)
                {
                    c0.a = _reverceA ? (1 - c1.a) : c1.a;
                }
                Instance.color = c0;
            }
        }
    }
}
