namespace ScreenGame
{
    /// <summary>
    /// Screen ids that the code names.
    /// </summary>
    public static class ScreenId
    {
        /// <summary>
        /// The screen a game starts on from the title.
        /// </summary>
        public const int TitleScreen = 10100;
    }
}
