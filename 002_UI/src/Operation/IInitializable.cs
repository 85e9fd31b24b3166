namespace Operation
{
    /// <summary>
    /// Parts of a screen that set themselves up from the saved data again when the screen asks.
    /// </summary>
    public interface IInitializable
    {
        void Initialize();
    }
}
