namespace MD_AlgoFight.Models
{
    /// <summary>
    /// One player's move in an Old_Round. Building it spends the multiplier from the player's
    /// stars.
    /// </summary>
    public class Old_Attack
    {
        public readonly Old_Player Player;
        public readonly Card Card;
        public readonly int Multiplier;

        public int Total => Card.Power * Multiplier;

        public Old_Attack(Old_Player _player, Card _card, int _multiplier)
        {
            Player = _player;
            Card = _card;
            Multiplier = _multiplier;
            Player.Stars -= Multiplier;
        }

        /// <summary>
        /// The higher total wins and equal totals draw with no damage. The winner's card deals its
        /// Damage less what the loser's card blocks (Damage * DamageMitigation / 100) to the loser.
        /// </summary>
        public string Fight(Old_Attack _other)
        {
            if (Total == _other.Total)
                return "DRAW (" + Total + " vs " + _other.Total + "), no damage.";
            var winner = Total > _other.Total ? this : _other;
            var loser = winner == this ? _other : this;
            var blocked = winner.Card.Damage * loser.Card.DamageMitigation / 100;
            loser.Player.Hp -= winner.Card.Damage - blocked;
            return winner.Player.Name + " WINS (" + winner.Total + " vs " + loser.Total + "): " + loser.Player.Name +
                   " takes " + (winner.Card.Damage - blocked) + " damage (" + blocked + " blocked).";
        }

        public override string ToString()
        {
            return Player.Name + " invokes " + Card.Name + " with " + Total + "(" + Card.Power + "*" + Multiplier + ") for " + Card.Damage + " damage.";
        }
    }
}
