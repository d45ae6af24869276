/*
 * Loads every card row from fights.db into an in-memory list once, then writes that list's
 * counters back and appends fight rows on demand. The shared connection is opened and closed
 * around each operation. Cards starts with a blank placeholder, so the nth row read lands at
 * Cards[n], which Program indexes by card id.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace MD_AlgoFight.AutoFight
{
    static class DbLayer
    {
        /// <summary>
        /// Synchronous writes and the journal are switched off in the connection string, trading
        /// durability for faster bulk writes.
        /// </summary>
        static SQLiteConnection db = new SQLiteConnection("Data Source=fights.db;Version=3;Synchronous=Off;Journal Mode=Off;");

        /// <summary>
        /// The default ACard at index 0 has id 0, so UpdateCards and Program's post-batch listing
        /// skip it.
        /// </summary>
        public static readonly List<ACard> Cards = new List<ACard>() { new ACard() };

        static readonly string sqlCardsSelect = @"SELECT id,name,power,attack,armor,damage,mitigation,played,victory,defeat,draw FROM cards;";
        static readonly string sqlCardsUpdate = @"UPDATE cards SET played=@played, victory=@victory, defeat=@defeat, draw=@draw WHERE id=@id;";

        static readonly string sqlFightInsert = "INSERT INTO fights (c1id,c1multiplier,c2id,c2multiplier,winner,loser,damage,blocked) VALUES \n";

        /// <summary>
        /// Runs on first use of DbLayer, before Program reads Cards; columns are read by position,
        /// in the order sqlCardsSelect lists them.
        /// </summary>
        static DbLayer()
        {
            db.Open();
            using (var cmd = new SQLiteCommand(sqlCardsSelect, db))
            {
                using var r = cmd.ExecuteReader();
                while (r.Read())
                {
                    ACard c = new ACard();
                    c.id = r.GetInt32(0);
                    c.name = r.GetString(1);
                    c.power = r.GetInt32(2);
                    c.attack = r.GetInt32(3);
                    c.armor = r.GetInt32(4);
                    c.damage = r.GetInt32(5);
                    c.mitigation = r.GetInt32(6);
                    c.played = r.GetInt32(7);
                    c.victory = r.GetInt32(8);
                    c.defeat = r.GetInt32(9);
                    c.draw = r.GetInt32(10);
                    Cards.Add(c);
                }
            }
            db.Close();
        }

        public static void Exec(string sql)
        {
            db.Open();
            using (var cmd = new SQLiteCommand(sql, db))
            {
                cmd.ExecuteNonQuery();
            }
            db.Close();
        }

        /// <summary>
        /// Issues one parameterised UPDATE per card with a positive id, writing only the four
        /// counters.
        /// </summary>
        public static void UpdateCards()
        {
            db.Open();
            foreach (var card in Cards)
            {
                if (card.id > 0)
                {
                    using (var cmd = new SQLiteCommand(sqlCardsUpdate, db))
                    {
                        cmd.Parameters.AddWithValue("@played", card.played);
                        cmd.Parameters.AddWithValue("@victory", card.victory);
                        cmd.Parameters.AddWithValue("@defeat", card.defeat);
                        cmd.Parameters.AddWithValue("@draw", card.draw);
                        cmd.Parameters.AddWithValue("@id", card.id);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            db.Close();
        }

        /// <summary>
        /// Builds one INSERT whose VALUES list is each fight's ToString tuple, joined by commas. An
        /// empty list would leave no tuples, so callers check Count first.
        /// </summary>
        public static void InsertFights(List<AFight> fights)
        {
            string sql = sqlFightInsert;
            sql += string.Join(", \n", fights);
            sql += ';';

            db.Open();
            using (var cmd = new SQLiteCommand(sql, db))
            {
                cmd.ExecuteNonQuery();
            }
            db.Close();
        }
    }
}
