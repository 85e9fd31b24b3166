/*
 * Shows its object while _switchid is among the pressed switch indexes saved in the power panel
 * screen's data, and hides it otherwise.
 */
using GameDataEditor;
using ScreenGame;
using System.Linq;
using UnityEngine;

namespace Operation
{
    public class UIActivateByPowerPanel : MonoBehaviour, IInitializable
    {
        [SerializeField] private int _switchid;
        [SerializeField] private bool _reverse;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            // The array is re-read from saved data on each call, so a newly pressed switch takes
            // effect when the screen re-initializes its operations.
            var pressSwitchIds = new GDEScreenData(UIPowerPanelScreen.PowerPanelScreenId.ToString())
                .GetIntArrayAttributeValue("Key_PressSwitchIndexs");
            if (pressSwitchIds.Contains(_switchid))
                gameObject.SetActive(true);
            else
                gameObject.SetActive(false);
        }
    }
}
