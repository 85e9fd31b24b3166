/*
 * Shows its object once the HuseBox screen has the LeverDown attribute, or until then when
 * _reverse is set; re-checked on Start and on each Initialize.
 */
using GameDataEditor;
using ScreenGame;
using UnityEngine;

namespace Operation
{
    public class UIActivateByHuseBox : MonoBehaviour, IInitializable
    {
        [SerializeField] private bool _reverse;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            var visible = App.DataHelper.HasAttributeKey(UIHuseBoxScreen.ScreenId, "LeverDown");
            if(_reverse)
                gameObject.SetActive(!visible);
            else
                gameObject.SetActive(visible);
        }
    }
}
