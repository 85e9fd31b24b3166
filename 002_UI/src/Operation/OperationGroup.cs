/*
 * Re-runs Initialize on every IInitializable under this object, so each operation re-reads saved
 * data and updates its own visibility.
 */
using GameDataEditor;
using ScreenGame;
using UnityEngine;

namespace Operation
{
    /// <summary>
    /// 現在のスクリーンのインタラクション状態を初期化する
    /// アイテムを使ったときとか
    /// </summary>
    public class OperationGroup : MonoBehaviour
    {
        public void InitializeChildren()
        {
            // Inactive objects are included, so Initialize can turn a hidden object back on.
            var children = GetComponentsInChildren<IInitializable>(true); 
            foreach (var child in children)
            {
                child.Initialize();
            }
        }
    }
}
