/*
 * Checks the card stats, the Old_Player deck rules and a full Old_Game against values the test
 * works out itself. The Old_Game test replays each round's multiplier and damage formula, compares
 * both players' hp after every fight, and then checks the winner and the final text.
 */
using System.Linq;
using MD_AlgoFight.Models;
using Xunit;

// GameData's stored players are shared by every PlayerController of their id.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MD_AlgoFight.Tests
{
    public class ModelTests
    {
        [Fact]
        public void CardStatsRolesDamageAndMitigation()
        {
            // Inputs outside the expected range come out adjusted: 3, 8, 5 give 6, 9, 9 (total
            // 24), and 12, 10, 9 give 10, 9, 6 (total 25).
            var low = new Card(1, "Low", 3, 8, 5);
            Assert.Equal((6, 9, 9, 24), (low.Power, low.Attack, low.Armor, low.TotalStats));
            var high = new Card(2, "High", 12, 10, 9);
            Assert.Equal((10, 9, 6, 25), (high.Power, high.Attack, high.Armor, high.TotalStats));

            var attacker = new Card(3, "Attacker", 6, 12);
            Assert.True(attacker.IsAttacker);
            Assert.False(attacker.IsDefender);
            // With a multiplier of 10 the attacker deals 180 and the low card 100.
            Assert.Equal(18 * GameConfig.GAME_MULTIPLIER, attacker.Damage);
            Assert.Equal(10 * GameConfig.GAME_MULTIPLIER, low.Damage);

            var defender = new Card(4, "Defender", 6, 6);
            Assert.True(defender.IsDefender);
            Assert.Equal(30, defender.DamageMitigation);
            Assert.Equal(27, low.DamageMitigation);

            var assassin = new Card(5, "Assassin", 5, 17);
            var knight = new Card(6, "Knight", 5, 2);
            Assert.True(assassin.IsAssassin && !assassin.IsKnight);
            Assert.True(knight.IsKnight && knight.IsDefender && !knight.IsAssassin);
        }

        [Fact]
        public void OldPlayerDeck()
        {
            // DeckAdd refuses null, a card outside the collection, an unknown name, a card already
            // in the deck and a fifth card, so a deck holds at most four.
            var p = new Old_Player(1, "A");
            p.Collection.AddRange(GameData.Cards.Take(6));
            Assert.False(p.DeckAdd((Card)null));
            Assert.False(p.DeckAdd(GameData.Cards[7]));
            Assert.True(p.DeckAdd(p.Collection[0]));
            Assert.False(p.DeckAdd(p.Collection[0]));
            Assert.True(p.DeckAdd(p.Collection[1].Name));
            Assert.False(p.DeckAdd("Nobody"));
            Assert.True(p.DeckAdd(p.Collection[2]) && p.DeckAdd(p.Collection[3]));
            Assert.False(p.DeckAdd(p.Collection[4]));

            var empty = new Old_Player(3, "C");
            empty.DeckComplete();
            Assert.Empty(empty.Deck);

            // Validate fills the deck to four distinct cards and keeps the card chosen first. It
            // sets 12 stars and hp to 10 plus each card's own truncated 80% of armor times the
            // multiplier.
            var q = new Old_Player(2, "B");
            q.Collection.AddRange(GameData.Cards);
            q.DeckAdd(q.Collection[0]);
            q.Validate();
            Assert.Equal(4, q.Deck.Select(c => c.Id).Distinct().Count());
            Assert.Equal(q.Collection[0].Id, q.Deck[0].Id);
            Assert.Equal(12, q.Stars);
            Assert.Equal(10 + q.Deck.Sum(c => (int)(c.Armor * GameConfig.GAME_MULTIPLIER * .8)), q.Hp);

            // GetDeckCard hands out each deck card once. Asking again for the same name yields
            // another card, and after all four are taken both getters return null.
            var first = q.GetDeckCard(q.Deck[0].Name);
            Assert.Same(q.Deck[0], first);
            var second = q.GetDeckCard(first.Name);
            Assert.NotSame(first, second);
            q.GetDeckRandomCard();
            q.GetDeckRandomCard();
            Assert.Equal(4, q.Played.Distinct().Count());
            Assert.Null(q.GetDeckRandomCard());
            Assert.Null(q.GetDeckCard(first.Name));

            var r = new Old_Player(4, "D");
            r.Collection.AddRange(GameData.Cards);
            r.Validate();
            // Play returns the name and the card's text and records the card without removing it
            // from the collection. After four plays, PlayRandom reports that all cards are played.
            Assert.Equal("D => " + r.Deck[0], r.Play(r.Deck[0]));
            Assert.Equal(new[] { r.Deck[0] }, r.Played);
            Assert.Equal(GameData.Cards.Count, r.Collection.Count);
            r.PlayRandom(); r.PlayRandom(); r.PlayRandom();
            Assert.Equal(4, r.Played.Distinct().Count());
            Assert.Equal("All cards played !", r.PlayRandom());

            // A collection of fewer than four cards gives a smaller deck, played out the same way.
            var small = new Old_Player(5, "E");
            // With two cards in the collection, Validate builds a deck of two, and the third draw
            // returns null.
            small.Collection.AddRange(GameData.Cards.Take(2));
            small.Validate();
            Assert.Equal(2, small.Deck.Count);
            Assert.NotSame(small.GetDeckRandomCard(), small.GetDeckRandomCard());
            Assert.Null(small.GetDeckRandomCard());
            Assert.Equal("All cards played !", small.PlayRandom());
        }

        [Fact]
        public void OldGamePlaysFourRoundsOrToAKnockout()
        {
            var a = new Old_Player(1, "A");
            var b = new Old_Player(2, "B");
            // Both players own the whole catalogue, so each gets a random deck of four.
            a.Collection.AddRange(GameData.Cards);
            b.Collection.AddRange(GameData.Cards);
            var game = new Old_Game(1, a, b);
            var text = game.NextRound();
            Assert.StartsWith("#### GAME 1 #####", text);
            var rounds = 0;
            while (!text.StartsWith("#### GAME FINISHED"))
            {
                rounds++;
                var (hpA, hpB) = (a.Hp, b.Hp);
                var (ca, cb) = (a.GetDeckRandomCard(), b.GetDeckRandomCard());
                // The multiplier the game is expected to use: 5 while at least 5 stars remain,
                // otherwise every star left, and in round four all remaining stars. The 5 passed
                // to Attack and Defend does not change it.
                var (ma, mb) = (rounds == 4 || a.Stars < 5 ? a.Stars : 5, rounds == 4 || b.Stars < 5 ? b.Stars : 5);
                Assert.Contains("with " + ca.Power * ma + "(", game.Attack(ca, 5));
                game.Defend(cb, 5);
                game.Fight();
                var (ta, tb) = (ca.Power * ma, cb.Power * mb);
                // For example, totals of 6*5=30 against 10*5=50 make A lose. B's card deals its
                // Damage less Damage*A's mitigation/100 in integer division, so 100 - 100*27/100 =
                // 73.
                var damageToA = ta < tb ? cb.Damage - cb.Damage * ca.DamageMitigation / 100 : 0;
                var damageToB = tb < ta ? ca.Damage - ca.Damage * cb.DamageMitigation / 100 : 0;
                // Hp is expected to stop at 0 instead of going negative.
                Assert.Equal(System.Math.Max(0, hpA - damageToA), a.Hp);
                Assert.Equal(System.Math.Max(0, hpB - damageToB), b.Hp);
                text = game.NextRound();
            }

            Assert.True(game.IsGameFinished);
            // Fewer than four rounds means a knockout, so the winner is the player with hp left.
            // After four rounds the higher hp wins, and equal hp gives a null winner and a DRAW
            // text.
            if (rounds < 4)
                Assert.Same(a.Hp == 0 ? b : a, game.Winner);
            else
                Assert.Equal(a.Hp == b.Hp ? null : a.Hp > b.Hp ? a : b, game.Winner);
            Assert.Contains(game.Winner == null ? "(DRAW)" : "(" + game.Winner.Name + " WINS)", text);
        }
    }
}
