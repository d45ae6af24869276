/*
 * Keeps a Round model built from a game id and a round id; Fight accepts two player controllers.
 */
using MD_AlgoFight.Models;

namespace MD_AlgoFight.Controllers
{
    public class RoundController
    {
        private Round round;

        public RoundController(int gameId, int roundId)
        {
            round = new Round(gameId, roundId);
        }

        public void Fight(PlayerController A, PlayerController B)
        {
        }
    }
}
