using System.Text;

namespace MD_AlgoFight.Models
{
    /// <summary>
    /// Base of every model and controller: the game settings, and one StringBuilder shared by all.
    /// </summary>
    public abstract class GameObject
    {
        protected const int GAME_MULTIPLIER = GameConfig.GAME_MULTIPLIER;
        protected const int GAME_SLEEP = GameConfig.GAME_SLEEP;

        protected static readonly StringBuilder sb = new StringBuilder();
    }
}
