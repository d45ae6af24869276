/*
 * Wraps a Models.Game for two PlayerControllers. The constructor randomly decides which player
 * goes first and validates both. NewGame builds a Game from them, forwards the game's own status
 * events through OnGameStatusChange, and raises GameStatusChange itself at start and on each of
 * its loop steps.
 */
using System;
using MD_AlgoFight.Models;


/// <summary>
/// This wrapper around Models.Game handle Players and console outputs
/// </summary>
namespace MD_AlgoFight.Controllers
{
    public class GameController
    {
        public Models.Game CurrentGame { get; protected set; }
        public string CurrentStatus { get; protected set; }

        public PlayerController Player1 { get; protected set; }
        public PlayerController Player2 { get; protected set; }

        protected int currentRound;

        private readonly EventArgs e;
        public EventHandler GameStatusChange;

        public GameController(PlayerController _p1, PlayerController _p2)
        {
            // Next(1, 11) yields 1 to 10, and five of those are even, so each argument has an even
            // chance of becoming Player1.
            if (GameData.Rnd.Next(1, 11) %2 == 0)
            {
                Player1 = _p1;
                Player2 = _p2;
            }
            else
            {
                Player1 = _p2;
                Player2 = _p1;
            }
            // Validation resets the played cards, tops up each hand, and resets Stars and Hp
            // before any Game is built from these players.
            Player1.Validate();
            Player2.Validate();
            currentRound = 0;
            e = new EventArgs();
        }
        public void OnGameStatusChange(object sender, EventArgs e)
        {
            GameStatusChange?.Invoke(sender, e);
        }
        
        /// <summary>
        /// Start a new game unless one is still running
        /// </summary>
        public void NewGame()
        {
            // Only an unfinished game blocks a restart; a null CurrentGame or a finished game
            // falls through to a fresh one.
            if (CurrentGame?.IsGameFinished == false)
                return;
            CurrentGame = new Models.Game(Player1, Player2);
            CurrentGame.GameStatusChange += OnGameStatusChange;
            // The controller's players are replaced by the references the new game exposes.
            Player1 = CurrentGame.Player1;
            Player2 = CurrentGame.Player2;
            // First event: game start
            GameStatusChange?.Invoke(this, e);
            currentRound = 0;
            // Raises at most five further events and stops early once the game reports itself
            // finished.
            for (var x = 0; x < 5; x++)
            {
                GameStatusChange?.Invoke(this, e);
                if (CurrentGame.IsGameFinished)
                    break;
            }
        }

        public void NextRound()
        {
            // Only reports an error when no game exists; an existing game is left untouched.
            if (CurrentGame == null)
            {
                GameConsole.Error("GameController: No game running !");
            }
            
        }

        public override string ToString()
        {
            return CurrentGame?.ToString() ?? "Game pending...";
        }
    }
}
