/*
 * Wraps a Player loaded by id from GameData. It holds a hand of dealt cards and a list of cards
 * already played. Its stat setters clamp their values and raise PlayerUpdated. Validate must run
 * before play: it clears the played list, tops up the hand from the player's deck, sets Stars to
 * 12 and derives Hp from armor. Play and PlayRandom spend stars on a card not yet played and raise
 * CardPlayed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MD_AlgoFight.Models;

namespace MD_AlgoFight.Controllers
{
    public class PlayerController : GameObject
    {
        protected readonly Player P;

        public readonly CardCollection Cards;
        protected readonly CardCollection CardsPlayed;

        public int Hp
        {
            get => P.Hp;
            // Negative Hp is stored as 0.
            set { P.Hp = value > 0 ? value : 0;
                PlayerUpdated?.Invoke(this, new EventArgs());
            }
        }
        public int Stars
        {
            get => P.Stars;
            // Only 1 to 12 are kept; 0, negatives and anything above 12 become 1. For example,
            // spending all 5 remaining stars stores 1, not 0.
            set { P.Stars = value > 0 && value < 13 ? value : 1;
                PlayerUpdated?.Invoke(this, new EventArgs());
            }
        }
        public int Golds
        {
            get => P.Golds;
            set { P.Golds = value > 0 ? value : 0;
                PlayerUpdated?.Invoke(this, new EventArgs());
            }
        }
        public int Victories
        {
            get => P.Victories;
            set { P.Victories = value > 0 ? value : 0;
                PlayerUpdated?.Invoke(this, new EventArgs());
            }
        }
        
        public Card SelectedCard { get => selectedCard; set => selectedCard = value; }
        public int Multiplier { get; protected set; }

        public string Name => P.Name;
        public CardCollection Collection => P.Collection;

        private Card selectedCard;
        public EventHandler PlayerUpdated;
        public EventHandler CardPlayed;

        public PlayerController(int _playerId)
        {
            P = GameData.GetPlayer(_playerId);
            // An unknown id throws instead of leaving the controller with no player.
            if (P == null)
                throw new KeyNotFoundException("Player " + _playerId + "not found !");
            Cards = new CardCollection(P.Id, 4);
            CardsPlayed = new CardCollection(P.Id, 4);
        }

        public bool Validate()
        {
            if (!P.Validate())
            {
                GameConsole.Error("Unable to validate " + Name + " (Invalid Player)");
                return false;
            }

            // The played list is emptied, but the hand is kept and only topped up until it reaches
            // MaxItems.
            CardsPlayed.Clear();
            while (Cards.Count < Cards.MaxItems)
            {
                var card = P.Deck.Random();
                if (card == null)
                {
                    GameConsole.Error("Unable to validate " + Name + "'s Deck (Invalid Card)");
                    return false;
                }
                Cards.Add(card);
            }

            Stars = 12;
            // The Hp sum is truncated to an int. For example, armor totalling 28 with a
            // GAME_MULTIPLIER of 10 gives 28 * 10 * 0.8 = 224.
            Hp = (int) (Cards.Sum(x => x.Armor) * GameConfig.GAME_MULTIPLIER * .8);

            return true;
        }

        /// <summary>
        /// Emptying the hand first makes Validate deal a completely new one.
        /// </summary>
        public bool Clear()
        {
            Cards.Clear();
            return Validate();
        }

        public Card SelectDeckCard(Card _card = null)
        {
            // Passing null clears the selection, and CardPlayed is raised either way.
            SelectedCard = _card != null ? Cards.GetCard(_card) : null;
            CardPlayed?.Invoke(this, new EventArgs());
            return SelectedCard;
        }

        public Card SelectDeckCardRandom()
        {
            SelectedCard = Cards.Random();
            // Draws that land on an already played card recurse until an unplayed one comes up;
            // the chosen card is not added to CardsPlayed here.
            if (CardsPlayed.Contains(SelectedCard))
                return SelectDeckCardRandom();
            CardPlayed?.Invoke(this, new EventArgs());
            return SelectedCard;
        }

        public bool Play(Card c, int _multiplier)
        {
            if (CardsPlayed.Contains(c))
            {
                GameConsole.Warning(Name+ " has already played " + c.Name + " !");
                return false;
            }
            SelectedCard = c;
            CardPlayed?.Invoke(this, new EventArgs());
            CardsPlayed.Add(c);
            // The multiplier is capped at the remaining stars. For example, Stars 4 and a request
            // of 7 spends 4, and the Stars setter then stores 1.
            if (_multiplier > Stars)
                _multiplier = Stars;
            Multiplier = _multiplier;
            Stars -= Multiplier;
            GameConsole.Attack(P.Name + " invokes " + c.Name + " with " + (c.Power * Multiplier) + "(" + (c.Power) + "*" + Multiplier + ") for " + c.Damage + " damage.");
            return true;
        }

        public bool PlayRandom(int _multiplier = 0)
        {
            Card c;
            // Keeps redrawing until the drawn card has not been played yet.
            do
            {
                c = Cards.Random();
            } while (CardsPlayed.Contains(c));

            // A multiplier of 0 or less is replaced by a draw from GameData.Rnd.Next(1, Stars),
            // which Play then caps at Stars.
            return Play(c, _multiplier > 0 ? _multiplier : GameData.Rnd.Next(1, Stars));
        }

        public override string ToString()
        {
            return P + " " + Hp + "Hp " + Stars + "*)";
        }
    }
}
