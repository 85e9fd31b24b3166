/*
 * Makes sure a screen carries _flag, setting it on Start and on each Initialize if it is missing.
 * The screen is the parent UIScreen's data when _screenId is 0, otherwise the screen with that id.
 */
using GameDataEditor;
using ScreenGame;
using UnityEngine;

namespace Operation
{
    public class UIScreenFlagOnStart : MonoBehaviour, IInitializable
    {
        [SerializeField] private int _screenId;
        [SerializeField] private string _flag;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            GDEScreenData screen;
            if (_screenId == 0)
            {
                screen = GetComponentInParent<UIScreen>().Data;
            }
            else
            {
                screen = new GDEScreenData(_screenId.ToString());
            }

            if (!screen.HasFlag(_flag))
            {
                screen.SetFlag(_flag);
            }
        }
    }
}
