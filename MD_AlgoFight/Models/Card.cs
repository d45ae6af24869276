/*
 * Holds a card's fixed stats. Every constructor ends in the six-argument one. That constructor
 * loads a missing icon from resources by card name, nudges Power, Attack and Armor until their
 * total fits the band for Grade 1, then sets the role flags. Damage and DamageMitigation are
 * computed each time they are read.
 */
using System;
using System.Drawing;
using MD_AlgoFight.Properties;

namespace MD_AlgoFight.Models
{
    [Serializable]
    public class Card : Model
    {
        public readonly int Grade;
        public readonly string Name;

        public readonly int Power;
        public readonly int Attack;
        public readonly int Armor;
        public readonly int TotalStats;
        public readonly bool IsAssassin;
        public readonly bool IsAttacker;
        public readonly bool IsDefender;
        public readonly bool IsKnight;
        public readonly Bitmap Icon; 

        /// <summary>
        /// Attackers add Attack - Power, others add 1, then the sum is scaled. For example, 6/12/6
        /// is an attacker, so it deals (12 + 6) * GAME_MULTIPLIER.
        /// </summary>
        public int Damage => (Attack + (IsAttacker ? Attack - Power : 1)) * GameConfig.GAME_MULTIPLIER;
        /// <summary>
        /// Defenders add three times Armor - Power; other cards add Armor * 2. For example, a
        /// non-defender with Armor 8 gets 8 + 16 = 24.
        /// </summary>
        public int DamageMitigation => Armor + (IsDefender ? (Armor - Power) * 3 : Armor * 2);

        /// <summary>
        /// Armor defaults to whatever brings the total to exactly 24.
        /// </summary>
        public Card(int _id, string _name, int _power, int _attack) : this(_id, _name, _power, _attack, 24 - (_power + _attack))
        {
            
        }
        public Card(int _id, string _name, int _power, int _attack, int _armor) : this(_id, _name, _power, _attack, _armor, null)
        {

        }

        public Card(Card c) : this(c.Id, c.Name, c.Power, c.Attack, c.Armor, c.Icon)
        {

        }

        public Card(int _id, string _name, int _power, int _attack, int _armor, Bitmap _icon)
        {
            Grade = 1;
            Id = _id;
            Name = _name;
            this.Power = _power;
            this.Attack = _attack;
            this.Armor = _armor;
            this.Icon = _icon;
            if (this.Icon == null)
                this.Icon = Resources.ResourceManager.GetObject(this.Name) as Bitmap;
            // Validation carte
            while (this.Power + this.Attack + this.Armor < 22 + Grade * 2)
            {
                if (this.Power < 6)
                    this.Power++;
                else if (this.Attack % 2 == 0)
                    this.Attack++;
                else
                    this.Armor++;
            }
            // The total must not exceed 25. For example, 12/10/6 (28) becomes 11/10/6, then
            // 10/10/6, then 10/9/6 (25).
            while (this.Power + this.Attack + this.Armor > 23 + Grade * 2)
            {
                if (this.Power > 10)
                    this.Power--;
                else if (this.Attack % 2 == 0)
                    this.Attack--;
                else
                    this.Armor--;
            }
            TotalStats = this.Power + this.Attack + this.Armor;
            // The role flags need a gap of more than 4 between the stats, or a single stat above
            // 16.
            this.IsAttacker = this.Attack - this.Armor > 4;
            this.IsDefender = this.Armor - this.Attack > 4;
            this.IsAssassin = this.Attack > 16;
            this.IsKnight = this.Armor > 16;
        }


        public override string ToString()
        {
            return Name + " " + this.Power + "/" + this.Attack + "/" + this.Armor;
        }

        public string ToLongString()
        {
            // Mitigation is printed with a percent sign after the raw value.
            return ToString() + "\tDamage: " + Damage + " Mitigation: " + DamageMitigation + "%";
        }
    }
}
