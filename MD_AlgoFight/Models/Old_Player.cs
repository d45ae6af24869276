/*
 * Models a player with a collection, a deck of at most four card copies, and a list of cards
 * played this game. Validate completes the deck, clears the played list, sets Stars to 12 and sets
 * Hp to 10 plus an armor bonus. Cards leave the deck by name or at random, and played cards are
 * tracked so that each deck card is handed out at most once until the next Validate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MD_AlgoFight.Models
{
    public class Old_Player : Model
    {
        public readonly string Name;
        public readonly List<Card> Collection;
        public readonly List<Card> Deck;
        public readonly List<Card> Played;
        public Card CurrentCard;

        protected int DamageTaken;

        private int _hp;

        public int Stars
        {
            get => _stars;
            // Values outside 1 to 12 are stored as 1.
            set { _stars = value > 0 && value < 13 ? value : 1; OnPlayerUpdated?.Invoke(this, new EventArgs()); }
        }

        public int Hp
        {
            get => _hp;
            // Negative Hp is stored as 0.
            set { _hp = value > 0 ? value : 0; OnPlayerUpdated?.Invoke(this, new EventArgs()); }
        }

        private int _stars;

        public EventHandler OnPlayerUpdated;

        public Old_Player(int _id, string _name)
        {
            Id = _id;
            Name = _name;
            Collection = new List<Card>();
            Deck = new List<Card>();
            Played = new List<Card>();
        }


        public override bool Validate()
        {
            DeckComplete();
            Played.Clear();
            Stars = 12;
            Hp = 10;
            foreach (var card in Deck)
            {
                // Each card's bonus is truncated on its own. For example, with Armor 7 and a
                // GAME_MULTIPLIER of 3 it adds 16 (from 16.8).
                Hp += (int)(card.Armor * GAME_MULTIPLIER * .8);
            }
            // The returned result depends only on the Id check in the base class.
            return base.Validate();
        }

        public bool DeckAdd(Card c)
        {
            if (c == null) return false;
            // A card is rejected if the deck is full, if the card is not in Collection, or if a
            // card with the same Id is already in the deck.
            if (Deck.Count >= 4)
                return false;
            if (!Collection.Contains(c))
                return false;
            if (Deck.FirstOrDefault(x => x.Id == c.Id) != null)
                return false;
            // The deck stores a new Card copy, so deck entries are distinct instances from the
            // collection entries.
            Deck.Add(new Card(c));
            return true;
        }

        public bool DeckAdd(string _cardName)
        {
            var c = Collection.FirstOrDefault(x => x.Name == _cardName);
            if (c != null)
                return DeckAdd(c);
            return false;
        }

        /// <summary>
        /// Random picks that DeckAdd rejects, such as a duplicate Id, are simply redrawn. The loop
        /// exits at four cards, when Random yields null, or once every collection card's Id is in
        /// the deck.
        /// </summary>
        public void DeckComplete()
        {
            while (Deck.Count < 4 && Collection.Any(x => Deck.All(d => d.Id != x.Id)))
            {
                var card = Collection.Random();
                if (card != null)
                {
                    DeckAdd(card);
                }
                else
                {
                    break;
                }
            }
        }
        public void DeckGenerate()
        {
            // Empties the deck and lets DeckComplete refill it at random.
            Deck.Clear();
            DeckComplete();
        }

        public Card GetDeckCard(string _cardName)
        {
            // A fully played deck yields null.
            if (Played.Count == 4)
                return null;
            var c = Deck.FirstOrDefault(x => x.Name == _cardName);
            // An unplayed card with the given name is claimed; otherwise the call falls back to a
            // random unplayed deck card.
            if (c != null && !Played.Contains(c))
            {
                Played.Add(c);
                return c;
            }

            return GetDeckRandomCard();
        }
        public Card GetDeckRandomCard()
        {
            // This guard ends the recursion once every deck card is played. Until then, draws of
            // played cards are retried.
            if (Played.Count >= Deck.Count)
                return null;
            var c = Deck.Random();
            if (c != null && !Played.Contains(c))
            {
                Played.Add(c);
                return c;
            }

            return GetDeckRandomCard();
        }

        public string Play(Card c, int _multiplier = 1)
        {
            // Only cards in the deck are recorded as played; any other card is still described in
            // the returned text.
            if (Deck.Contains(c))
            {
                Played.Add(c);
            }
            return Name + " => " + c.ToString();
        }

        public string PlayRandom(int _multiplier = 1)
        {
            // This guard keeps the draw loop below from spinning forever once every deck card has
            // been played.
            if (Played.Count >= Deck.Count)
                return "All cards played !";
            Card c;
            do
            {
                c = Deck.Random();
            } while (Played.Contains(c));

            return Play(c, _multiplier);
        }

        public override string ToString()
        {
            return "#" + Id + " " + Name + " (" + Hp + " Hp). " + Stars + " stars left.";
        }

        public string ToLongString()
        {
            // Rebuilds the shared sb builder from empty, then lists each deck card after the
            // summary line.
            sb.Clear().Append(ToString()).Append("\n");
            foreach (Card c in Deck)
            {
                sb.Append(" | ").Append(c.ToString());
            }
            return sb.ToString();
        }
    }
}
