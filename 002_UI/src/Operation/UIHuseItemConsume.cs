/*
 * Consumes an item as the base class does, then also sets SetHuse once the screen has both the
 * SetHuse2 and SetHuse3 flags.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Main;
using Garrotra.Logics;
using Garrotra.Logics.Sounds;

namespace Operation
{
    public class UIHuseItemConsume : UIItemConsume
    {
        protected override void Consume()
        {
            base.Consume();
            
            if(Screen.HasFlag("SetHuse2") && Screen.HasFlag("SetHuse3"))
                Screen.SetFlag("SetHuse");
        }
    }
}
