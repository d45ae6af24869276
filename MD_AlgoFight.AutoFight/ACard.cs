/*
 * Two plain data holders mirror database rows. ACard carries a card's stats and its played,
 * victory, defeat and draw counters, while AFight records one match. Each ToString renders the
 * fields as a quoted, parenthesised tuple, which DbLayer joins into an INSERT and Program prints.
 */
using System.Data.SQLite;

namespace MD_AlgoFight.AutoFight
{
    class ACard
    {
        public int id;
        public string name;
        public int power;
        public int attack;
        public int armor;
        public int damage;
        public int mitigation;
        public int played;
        public int victory;
        public int defeat;
        public int draw;

        public ACard()
        {
        }

        public override string ToString()
        {
            return $"('{id}','{name}','{power}','{attack}','{armor}','{damage}','{mitigation}','{played}','{victory}','{defeat}','{draw}')";
        }
    }

    class AFight
    {
        public int c1id;
        public int c1multiplier;
        public int c2id;
        public int c2multiplier;
        /// <summary>
        /// winner and loser hold card ids, and both are 0 on a draw.
        /// </summary>
        public int winner;
        public int loser;
        public int damage;
        public int blocked;

        public override string ToString()
        {
            return $"('{this.c1id}', '{this.c1multiplier}', '{this.c2id}', '{this.c2multiplier}', '{this.winner}', '{this.loser}', '{this.damage}', '{this.blocked}')";
        }
    }
}
