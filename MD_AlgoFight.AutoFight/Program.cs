/*
 * Runs batches of random card duels from the console and records their outcomes. Main asks how
 * many fights to run and calls Fight that many times. It then prints totals, flushes buffered
 * fights and writes card counters through DbLayer. Fight picks two cards from GameData and scales
 * each card's power by a random multiplier. It updates counters in DbLayer.Cards by card id and
 * buffers an AFight row. The static fields hold the current duel and the batch totals that both
 * methods share.
 */
using MD_AlgoFight.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace MD_AlgoFight.AutoFight
{
    class Program
    {
        static Random Rnd;
        static List<Card> Cards;
        static Card C1;
        static Card C2;
        static int C1Multiplier;
        static int C2Multiplier;
        static int C1Total;
        static int C2Total;
        static Card Winner;
        static Card Loser;

        /// <summary>
        /// Batch totals, reset at each prompt and printed after the batch.
        /// </summary>
        static int TotalPlayedGames;
        static long TotalDamage;
        static long TotalBlocked;
        static int TotalDraw;
        /// <summary>
        /// Holds fights not yet inserted. Fight flushes it at 100 rows, and Main flushes the rest
        /// after each batch.
        /// </summary>
        static List<AFight> fights;

        static void Main(string[] args)
        {
            Rnd = new Random();
            fights = new List<AFight>();
            Cards = GameData.Cards;
            foreach (var card in DbLayer.Cards)
            {
                Console.WriteLine(card);
            }
            Console.ReadLine();

            // Any key but Q starts a session. The inner loop repeats batches until 0 is entered,
            // and non-numeric input just prompts again.
            while (true)
            {
                Console.WriteLine($"Appuyez sur n'importe quelle touche pour lancer. \nAppuyez sur 'Q' pour Quitter.\n");
                var key = Console.ReadKey();

                if (key.Key == ConsoleKey.Q)
                    break;

                while (true)
                {
                    TotalPlayedGames = 0;
                    TotalDamage = 0;
                    TotalBlocked = 0;
                    TotalDraw = 0;

                    Console.WriteLine($"Nombre de combats à exécuter ? (0 pour quitter).\n");
                    string count = Console.ReadLine();

                    if (int.TryParse(count, out int result))
                    {
                        if (result == 0)
                            break;

                        Console.Title = result + " combats !";

                        var start = DateTime.Now;
                        while (TotalPlayedGames < result)
                        {
                            // Incremented before Fight, so the count that Fight prints starts at
                            // 1.
                            TotalPlayedGames++;
                            Fight();
                        }
                        Console.WriteLine();
                        var elapsed = DateTime.Now - start;

                        Console.WriteLine("# Durée d'exécution : " + elapsed.Minutes + "m " + elapsed.Seconds + "s");
                        Console.WriteLine("# Multiplicateur : " + GameConfig.GAME_MULTIPLIER);
                        Console.WriteLine("# Nombre de combats joués: " + TotalPlayedGames);
                        Console.WriteLine("# Nombre d'égalités: " + TotalDraw);
                        Console.WriteLine("# Total dégats infligés: " + TotalDamage.ToString("#,##"));
                        Console.WriteLine("# Total dégats bloqués: " + TotalBlocked.ToString("#,##"));

                        foreach (var card in DbLayer.Cards)
                        {
                            if (card.id > 0)
                                Console.WriteLine(card);
                        }

                        if (fights.Count > 0)
                        {
                            DbLayer.InsertFights(fights);
                            fights.Clear();
                        }

                        // Counters were only incremented in memory during the batch; this writes
                        // them to the cards table once per batch.
                        DbLayer.UpdateCards();

                        Console.ReadLine();
                    }
                }
            }

            Console.WriteLine("---------- END ----------");
            Console.ReadLine();
        }

        static void Fight()
        {
            C1 = Cards.Random();
            // Next(1, 12) excludes the upper bound, so multipliers run from 1 to 11; with power 7
            // and multiplier 3, C1Total is 21.
            C1Multiplier = GameData.Rnd.Next(1, 12);
            C1Total = C1.Power * C1Multiplier;

            C2 = Cards.Random();
            C2Multiplier = GameData.Rnd.Next(1, 12);
            C2Total = C2.Power * C2Multiplier;

            AFight aFight = new AFight();

            aFight.c1id = C1.Id;
            aFight.c1multiplier = C1Multiplier;

            aFight.c2id = C2.Id;
            aFight.c2multiplier = C2Multiplier;

            Console.WriteLine(TotalPlayedGames);
            // Indexing by Id relies on each card's Id equalling its position in DbLayer.Cards.
            DbLayer.Cards[C1.Id].played++;
            DbLayer.Cards[C2.Id].played++;

            if (C1Total == C2Total)
            {
                TotalDraw++;
                aFight.winner = 0;
                aFight.loser = 0;
                aFight.damage = 0;
                aFight.blocked = 0;

                DbLayer.Cards[C1.Id].draw++;
                DbLayer.Cards[C2.Id].draw++;

                fights.Add(aFight);
            }
            else
            {
                // Against a C2Total of 20 (power 5 times 4), a C1Total of 21 makes C1 the winner;
                // equal totals were already handled as a draw.
                if (C1Total > C2Total)
                {
                    Winner = C1;
                    Loser = C2;
                }
                else if (C1Total < C2Total)
                {
                    Winner = C2;
                    Loser = C1;
                }

                DbLayer.Cards[Winner.Id].victory++;
                DbLayer.Cards[Loser.Id].defeat++;

                aFight.winner = Winner.Id;
                aFight.loser = Loser.Id;

                // Integer division floors the blocked share: a winner Damage of 50 against a loser
                // DamageMitigation of 30 gives 1500 / 100 = 15 blocked and 35 dealt.
                aFight.blocked = (Winner.Damage * Loser.DamageMitigation) / 100;
                aFight.damage = Winner.Damage - aFight.blocked;
                TotalBlocked += aFight.blocked;
                TotalDamage += aFight.damage;

                fights.Add(aFight);

                // Only decisive fights reach this check, so buffered draws are written with the
                // next full buffer or by Main after the batch.
                if (fights.Count > 99)
                {
                    DbLayer.InsertFights(fights);
                    fights.Clear();
                }
            }
        }

        static void SaveFight(bool hasWinner)
        {
        }

        static void InsertCards() { }
    }
}
