/*
 * Hint condition on screen flags. The screen is fetched through HintParam, and HasFlag is asked
 * either for one flag or, in the array form, for every flag. Reverse negates the result in both
 * forms.
 */
using System.Linq;
using GameDataEditor;

namespace Logics.Hint.Conditions
{
    public class HintCondition_ScreenFlaged : HintCondition
    {
        private int _screenId;
        private string _flag;
        private string[] _flags;
        private bool _reverse;

        public HintCondition_ScreenFlaged(int screenId, string flag, bool reverse = false)
        {
            this._screenId = screenId;
            this._flag = flag;
            this._reverse = reverse;
        }

        public HintCondition_ScreenFlaged(int screenId, string[] flags, bool reverse = false)
        {
            this._screenId = screenId;
            this._flags = flags;
            this._reverse = reverse;
        }

        protected override bool CalculateImpl(HintParam param)
        {
            var screen = param.GetScreenData(this._screenId);
            // The array constructor leaves _flag null, which routes the check here. An empty
            // _flags array makes All return true, so the result without reverse is true.
            if (string.IsNullOrEmpty(this._flag))
            {
                var result = this._flags.All(value => screen.HasFlag(value));
                return !this._reverse ? result : !result;
            }

            return !this._reverse ? screen.HasFlag(this._flag) : !screen.HasFlag(this._flag);
        }

        protected override void OnReset()
        {
            _screenId = 0;
            _flag = null;
            _flags = null;
            _reverse = false;
        }
    }
}
