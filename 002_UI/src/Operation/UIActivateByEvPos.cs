/*
 * Shows its object only while the floor stored in the elevator screen's data equals _floor, or
 * only while it differs when _reverse is set; the check runs on Start and on each Initialize.
 */
using GameDataEditor;
using ScreenGame;
using UnityEngine;

namespace Operation
{
    public class UIActivateByEvPos : MonoBehaviour, IInitializable
    {
        [SerializeField] private UIElevatorScreen.ElevatorFloor _floor;
        [SerializeField] private bool _reverse;
        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            var screen = new GDEScreenData(UIElevatorScreen.ScreenId.ToString());
            // A missing Key_Floor reads as 0, so it matches a _floor whose value is 0.
            var floor = screen.GetAttributeIntValue("Key_Floor", 0);
            var isVisible = floor == (int) _floor;
            if(_reverse)
                gameObject.SetActive(!isVisible);
            else
                gameObject.SetActive(isVisible);
        }
    }
}
