/*
 * Shows its object only while the SystemManager singleton's current language equals _language, or
 * only while it differs when _reverse is set; a language change takes effect on the next
 * Initialize.
 */
using Garrotra.Logics;
using UnityEngine;

namespace Operation
{
    public class UIActivateByLanguage : MonoBehaviour, IInitializable
    {
        [SerializeField] private SystemLanguage _language;
        [SerializeField] private bool _reverse;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            var system = SingletonMonoBehaviour<SystemManager>.I;
            var visible = system.Language == _language;
            if(_reverse)
                gameObject.SetActive(!visible);
            else
                gameObject.SetActive(visible);
        }
    }
}
