/*
 * Hint popup container that holds the selection and content panels assigned in the inspector, and
 * the list of hints that the hint states read.
 */
using System.Collections.Generic;
using UnityEngine;
using Garrotra.Logics;
using Logics.Hint;
using GameDataEditor;

namespace UI.Main.Hint
{
    public class UIHintContainer : UIStateContainer<UIHintStateManager, UIHintContainer>
    {
        [SerializeField]
        private UIHintSelect _uiHintSelect = null;
        [SerializeField]
        private UIHintContent _uiHintContent = null;
        public List<GDEHintData> ActiveHints;
        public UIHintSelect UIHintSelect => _uiHintSelect;
        public UIHintContent UIHintContent => _uiHintContent;
        protected override void Activate()
        {
            // ActiveHints is filled before base.Activate runs, so anything started there already
            // sees the current list.
            ActiveHints = Singleton<HintLogic>.I.CollectActiveHints();
            base.Activate();
        }
    }
}
