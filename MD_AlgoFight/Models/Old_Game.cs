/*
 * Runs a match of up to four rounds between two Old_Players. The round index starts at -1. Each
 * NextRound call sleeps GAME_SLEEP milliseconds. The first call prints the lineup and starts round
 * 1; later calls either report the result once GameFinished holds or advance a round. Attack,
 * Defend and Fight forward to the current round, with A always attacking and B defending.
 */
using System.Collections.Generic;
using System.Threading;

namespace MD_AlgoFight.Models
{
    public class Old_Game : Model
    {
        public readonly Old_Player A;
        public readonly Old_Player B;

        public List<Old_Round> Rounds;
        public bool IsGameFinished;
        public Old_Player Winner;

        private int currentRound;

        /// <summary>
        /// Returns null before the first NextRound call, because the index is still -1.
        /// </summary>
        public Old_Round CurrentRound => Rounds.Count > 0 && currentRound >= 0 ? Rounds[currentRound] : null;

        public Old_Game(int _id, Old_Player player1, Old_Player player2)
        {
            Id = _id;
            A = player1;
            B = player2;
            Rounds = new List<Old_Round>() { new Old_Round(Id, 1), new Old_Round(Id, 2), new Old_Round(Id, 3), new Old_Round(Id, 4) };

            A.Validate();
            B.Validate();
            currentRound = -1;
        }


        public string NextRound()
        {
            Thread.Sleep(GAME_SLEEP);
            if (currentRound == -1)
            {
                currentRound++;
                return ("#### GAME " + Id + " #####\n" + A.ToLongString() + "\nVS\n" + B.ToLongString() + "\n\n" + CurrentRound.Start());
            }
            else if (GameFinished())
            {
                // The index is not advanced here, so repeated calls after the end keep returning
                // the same summary.
                return ("#### GAME FINISHED in " + (currentRound + 1) + " rounds (" +
                        (Winner?.Name != null ? Winner.Name + " WINS" : "DRAW") + ") ####\n" + A.ToString() + "\n" + B.ToString());
            }
            // The index never passes 3, because GameFinished is always true once currentRound
            // exceeds 2.
            currentRound++;
            return (CurrentRound.Start());
        }

        public string Attack(Card _card, int _multiplier)
        {
            return CurrentRound.Attack(A, _card, _multiplier);
        }

        public string Defend(Card _card, int _multiplier)
        {
            return CurrentRound.Defend(B, _card, _multiplier);
        }

        public string Fight()
        {
            return CurrentRound.Fight();
        }

        public bool GameFinished()
        {
            // The result is recomputed from scratch on every call.
            IsGameFinished = false;
            Winner = null;
            // After the fourth round the higher Hp wins, and equal Hp leaves Winner null, which is
            // printed as a draw.
            if (currentRound > 2)
            {
                if (A.Hp != B.Hp)
                    Winner = A.Hp > B.Hp ? A : B;
                IsGameFinished = true;
            }
            else
            {
                // A is checked first, so if both players are at 0 Hp, B is declared the winner.
                if (A.Hp <= 0)
                {
                    Winner = B;
                    IsGameFinished = true;
                }
                else if (B.Hp <= 0)
                {
                    Winner = A;
                    IsGameFinished = true;
                }
            }
            return IsGameFinished;
        }

        public override string ToString()
        {
            return A + "\nVS\n" + B;
        }
    }
}
