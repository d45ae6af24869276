using System.Collections.Generic;
using System.Linq;

namespace MD_AlgoFight.Models
{
    /// <summary>
    /// One player's cards, at most MaxItems of them and never two with the same Id.
    /// </summary>
    public class CardCollection : List<Card>
    {
        public readonly int PlayerId;
        public readonly int MaxItems;

        public CardCollection(int _playerId, int _maxItems)
        {
            PlayerId = _playerId;
            MaxItems = _maxItems;
        }

        /// <summary>
        /// Returns the held card with the Id of the given card, or null.
        /// </summary>
        public Card GetCard(Card c)
        {
            return this.FirstOrDefault(x => x.Id == c.Id);
        }

        /// <summary>
        /// Rejects the card when the collection is full or already holds its Id.
        /// </summary>
        public new bool Add(Card c)
        {
            if (Count >= MaxItems || GetCard(c) != null)
                return false;
            base.Add(c);
            return true;
        }
    }
}
