namespace MD_AlgoFight.Models
{
    /// <summary>
    /// A stored player: its cards and its stats, which PlayerController keeps in range.
    /// </summary>
    public class Player : Model
    {
        public readonly string Name;
        public readonly CardCollection Collection;
        public readonly CardCollection Deck;

        public int Hp { get; set; }
        public int Stars { get; set; }
        public int Golds { get; set; }
        public int Victories { get; set; }

        public Player(int _id, string _name, CardCollection _collection, CardCollection _deck)
        {
            Id = _id;
            Name = _name;
            Collection = _collection;
            Deck = _deck;
        }

        /// <summary>
        /// Leaves the parenthesis open: PlayerController.ToString adds hp and stars and closes it.
        /// </summary>
        public override string ToString()
        {
            return "#" + Id + " " + Name + " (" + Golds + " golds,";
        }
    }
}
