using System;
using System.Collections.Generic;
using System.Linq;

namespace MD_AlgoFight.Models
{
    /// <summary>
    /// The game's stored data: the one Random it draws from, the card catalogue and the players.
    /// </summary>
    public static class GameData
    {
        public static readonly Random Rnd = new Random();

        /// <summary>
        /// Ids run 1, 2, 3... in order with no gap, because AutoFight finds each card's row by id.
        /// </summary>
        public static readonly List<Card> Cards = new List<Card>()
        {
            new Card(1, "Squire", 6, 9),
            new Card(2, "Archer", 6, 12),
            new Card(3, "Guardian", 6, 6),
            new Card(4, "Assassin", 5, 17),
            new Card(5, "Knight", 5, 2),
            new Card(6, "Mage", 10, 8),
            new Card(7, "Berserker", 8, 14),
            new Card(8, "Paladin", 8, 4),
            new Card(9, "Monk", 7, 8),
            new Card(10, "Golem", 9, 3)
        };

        private static readonly List<Player> Players = new List<Player>()
        {
            new Player(1, "Arthur", Collection(1, 1, 2, 3, 4, 5, 6, 7), Collection(1, 1, 2, 4, 6, 7)),
            new Player(2, "Merlin", Collection(2, 4, 5, 6, 7, 8, 9, 10), Collection(2, 4, 5, 8, 9, 10))
        };

        /// <summary>
        /// Returns the stored player with that id, or null.
        /// </summary>
        public static Player GetPlayer(int _id)
        {
            return Players.FirstOrDefault(x => x.Id == _id);
        }

        /// <summary>
        /// Draws one element with Rnd, or the default (null) from an empty list.
        /// </summary>
        public static T Random<T>(this List<T> _list)
        {
            return _list.Count > 0 ? _list[Rnd.Next(_list.Count)] : default;
        }

        private static CardCollection Collection(int _playerId, params int[] _cardIds)
        {
            var collection = new CardCollection(_playerId, _cardIds.Length);
            foreach (var id in _cardIds)
                collection.Add(Cards[id - 1]);
            return collection;
        }
    }
}
