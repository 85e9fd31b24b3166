/*
 * Shows its object while the target screen's attributes contain the key _flag, or hides it then
 * when _reverse is set.
 */
using GameDataEditor;
using ScreenGame;
using UnityEngine;

namespace Operation
{
    public class UIActivateByFlag : MonoBehaviour, IInitializable
    {
        [SerializeField] private string _flag = "";
        [SerializeField] private int _screenId;
        [SerializeField] private bool _reverse;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            // A _screenId of 0 means the parent UIScreen's id. The id is written back into the
            // field, so later calls skip the parent lookup and keep that screen.
            if (_screenId == 0)
            {
                var uiScreen = GetComponentInParent<UIScreen>();
                _screenId = uiScreen.Data.Id;
            }
            var isVisible = App.DataHelper.HasAttributeKey(_screenId, _flag);
            if(_reverse)
                gameObject.SetActive(!isVisible);
            else
                gameObject.SetActive(isVisible);
        }
    }
}
