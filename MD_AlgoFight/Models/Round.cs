/*
 * Identifies one round by its own id and its game's id.
 */
namespace MD_AlgoFight.Models
{
    public class Round : Model
    {
        public readonly int GameId;

        public Round(int _gameId, int _roundId)
        {
            Id = _roundId;
            GameId = _gameId;
        }
    }
}
