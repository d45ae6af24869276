/*
 * Records one round of a game. Attack and Defend each build an Old_Attack for one side, capping
 * the multiplier at that player's Stars and forcing all remaining stars in round 4. Fight lets A
 * resolve against B, so both Attack and Defend must run first.
 */
namespace MD_AlgoFight.Models
{
    public class Old_Round : Model
    {
        public readonly int GameId;
        public Old_Attack A;
        public Old_Attack B;
        
        public Old_Round(int _gameId, int _roundId)
        {
            Id = _roundId;
            GameId = _gameId;
        }

        public string Start()
        {
            System.Threading.Thread.Sleep(GAME_SLEEP);
            return "### Round [" + GameId + "." + Id + "] ###";
        }

        public override bool Validate()
        {
            return base.Validate();
        }

        public string Attack(Old_Player _attacker, Card _card, int _multiplier)
        {
            // For example, with 5 stars a request of 8 becomes 5, and in round 4 a request of 2
            // also becomes 5.
            if (_multiplier > _attacker.Stars || Id == 4)
                _multiplier = _attacker.Stars;
            A = new Old_Attack(_attacker, _card, _multiplier);
            return A.ToString();
        }

        public string Defend(Old_Player _defender, Card _card, int _multiplier)
        {
            if (_multiplier > _defender.Stars || Id == 4)
                _multiplier = _defender.Stars;
            B = new Old_Attack(_defender, _card, _multiplier);
            return B.ToString();
        }

        public string Fight()
        {
            // A and B stay null until Attack and Defend have been called for this round.
            return A.Fight(B);
            
        }
    }
}
