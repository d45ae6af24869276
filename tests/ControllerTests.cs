/*
 * Checks PlayerController and GameController against the players stored in GameData. A controller
 * for an unknown id throws. Validating draws four distinct deck cards, sets 12 stars and derives
 * hp from armor, and each play spends stars. A GameController keeps its game until that game is
 * finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MD_AlgoFight.Controllers;
using MD_AlgoFight.Models;
using Xunit;

namespace MD_AlgoFight.Tests
{
    public class ControllerTests
    {
        [Fact]
        public void PlayerControllerValidatesAndPlays()
        {
            Assert.Throws<KeyNotFoundException>(() => new PlayerController(99));
            var p = new PlayerController(1);
            Assert.True(p.Validate());
            // Each refill draws at random from a deck of five: repeated, a duplicate would show.
            for (var i = 0; i < 20; i++)
                Assert.True(p.Clear() && p.Cards.Select(c => c.Id).Distinct().Count() == 4);
            Assert.All(p.Cards, c => Assert.Contains(c, GameData.GetPlayer(1).Deck));
            Assert.Equal(12, p.Stars);
            // Hp is 80% of the drawn cards' summed armor times the multiplier, truncated once
            // after the product.
            Assert.Equal((int)(p.Cards.Sum(c => c.Armor) * GameConfig.GAME_MULTIPLIER * .8), p.Hp);

            // The second request for 9 stars is accepted with a multiplier of 7, not 9, and a
            // further play of Cards[0] is expected to be refused.
            Assert.True(p.Play(p.Cards[0], 5));
            Assert.Equal(7, p.Stars);
            Assert.True(p.Play(p.Cards[1], 9));
            Assert.Equal(7, p.Multiplier);
            Assert.Equal(1, p.Stars);
            Assert.False(p.Play(p.Cards[0], 1));

            // Validating again gives a playable hand. Four random plays then use every card, after
            // which no card can be played.
            Assert.True(p.Validate());
            for (var i = 0; i < 4; i++)
                Assert.True(p.PlayRandom());
            Assert.All(p.Cards, c => Assert.False(p.Play(c, 1)));
        }

        [Fact]
        public void GameControllerStartsAndKeepsAGame()
        {
            // Console output is captured to read the controller's messages and is restored in
            // finally, so later tests still write to the real console.
            var output = Console.Out;
            var console = new StringWriter();
            Console.SetOut(console);
            try
            {
                var controller = new GameController(new PlayerController(1), new PlayerController(2));
                Assert.Equal("Game pending...", controller.ToString());
                controller.NextRound();
                Assert.Contains("GameController: No game running !", console.ToString());

                var events = 0;
                controller.GameStatusChange += (sender, e) => events++;
                controller.NewGame();
                var game = controller.CurrentGame;
                Assert.Equal(6, events);
                Assert.Equal(new[] { "Arthur", "Merlin" }, new[] { game.Player1.Name, game.Player2.Name }.OrderBy(x => x));
                Assert.Equal(game.Player1 + "\nVS\n" + game.Player2, controller.ToString());
                Assert.EndsWith("Hp 12*)", controller.ToString());

                // A second NewGame keeps the running game. Setting a player's hp to 0 raises one
                // more status change through Game and finishes it, so the next NewGame replaces
                // it.
                controller.NewGame();
                Assert.Same(game, controller.CurrentGame);
                controller.Player2.Hp = 0;
                Assert.Equal(7, events);
                Assert.True(game.IsGameFinished);
                controller.NewGame();
                Assert.NotSame(game, controller.CurrentGame);
            }
            finally
            {
                Console.SetOut(output);
            }
        }
    }
}
