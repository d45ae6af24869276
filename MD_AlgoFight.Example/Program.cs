/*
 * Runs two demo games in the console, an Old_Game stepped round by round until finished, then a
 * GameController game whose status changes print through an event handler.
 */
using System;
using MD_AlgoFight.Controllers;
using MD_AlgoFight.Models;

namespace MD_AlgoFight.Example
{
    /// <summary>
    /// Shows a caller how the library plays: one whole Old_Game, then a GameController game between
    /// the stored players 1 and 2.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            var a = new Old_Player(1, "Lancelot");
            var b = new Old_Player(2, "Mordred");
            a.Collection.AddRange(GameData.Cards);
            b.Collection.AddRange(GameData.Cards);

            var game = new Old_Game(1, a, b);
            Console.WriteLine(game.NextRound());
            while (!game.IsGameFinished)
            {
                // Multipliers run 1 to 6 because the upper bound of Next is exclusive.
                Console.WriteLine(game.Attack(a.GetDeckRandomCard(), GameData.Rnd.Next(1, 7)));
                Console.WriteLine(game.Defend(b.GetDeckRandomCard(), GameData.Rnd.Next(1, 7)));
                Console.WriteLine(game.Fight());
                Console.WriteLine(game.NextRound());
            }

            Console.WriteLine();
            var controller = new GameController(new PlayerController(1), new PlayerController(2));
            // The handler is attached before NewGame, so any status change raised during that call
            // is printed.
            controller.GameStatusChange += (sender, e) => Console.WriteLine(controller + "\n");
            controller.NewGame();
        }
    }
}
