/*
 * Base class for hint checks that remembers one boolean result. Check runs CalculateImpl only
 * while no result is stored, and Reset clears the stored result so the next Check recomputes it.
 */
namespace Logics.Hint.Conditions
{
    public abstract class HintCondition
    {
        protected bool? Result { get; private set; }

        protected abstract bool CalculateImpl(HintParam param);

        public void Reset()
        {
            this.Result = null;
        }

        public bool Check(HintParam param)
        {
            if (!this.Result.HasValue)
            {
                this.Result = this.CalculateImpl(param);
            }

            return this.Result.Value;
        }

        protected virtual void OnReset()
        {
        }
    }
}
