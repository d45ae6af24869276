using System;
using MD_AlgoFight.Controllers;

namespace MD_AlgoFight.Models
{
    /// <summary>
    /// A game with no rounds between two players that GameController has validated. It is finished
    /// once either player's hp is 0; each update of a player is passed on as a status change.
    /// </summary>
    public class Game : Model
    {
        public readonly PlayerController Player1;
        public readonly PlayerController Player2;

        public EventHandler GameStatusChange;

        public bool IsGameFinished => Player1.Hp == 0 || Player2.Hp == 0;

        public Game(PlayerController _p1, PlayerController _p2)
        {
            Player1 = _p1;
            Player2 = _p2;
            Player1.PlayerUpdated += OnPlayerUpdated;
            Player2.PlayerUpdated += OnPlayerUpdated;
        }

        private void OnPlayerUpdated(object sender, EventArgs e)
        {
            GameStatusChange?.Invoke(this, e);
        }

        public override string ToString()
        {
            return Player1 + "\nVS\n" + Player2;
        }
    }
}
