namespace MD_AlgoFight.Models
{
    public static class GameConfig
    {
        /// <summary>
        /// Scales card damage and player hp.
        /// </summary>
        public const int GAME_MULTIPLIER = 10;
        /// <summary>
        /// Pause in ms before each round text.
        /// </summary>
        public const int GAME_SLEEP = 250;
    }
}
