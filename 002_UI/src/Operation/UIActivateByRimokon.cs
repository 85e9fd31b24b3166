/*
 * Visibility depends only on UIItemDetailRimokon.IsCorrect, which decides whether _answerSwitchIds
 * is the right answer; it is re-checked on Start and on each Initialize.
 */
using GameDataEditor;
using Item;
using UnityEngine;

namespace Operation
{
    /// <summary>
    /// 押したスイッチのID一覧が合うかどうかでアクティブ化
    /// </summary>
    public class UIActivateByRimokon : MonoBehaviour, IInitializable
    {
        [SerializeField] private int[] _answerSwitchIds;
        [SerializeField] private bool _reverse;
        
        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            if (UIItemDetailRimokon.IsCorrect(_answerSwitchIds))
                gameObject.SetActive(true);
            else
                gameObject.SetActive(false);
        }
    }
}
