/*
 * Runs the AutoFight program end to end against a fresh SQLite file built from fights.sql and
 * feeds it console input that should play 250 fights. It then checks the printed summary and that
 * the fights and cards tables agree: each fight counts two card plays, each decided fight adds one
 * victory and one defeat, and each draw adds two draws.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace MD_AlgoFight.Tests
{
    public class AutoFightTests
    {
        [Fact]
        public async Task RunsABatchOfFightsIntoTheDatabase()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            using var db = new SQLiteConnection("Data Source=" + Path.Combine(folder, "fights.db"));
            db.Open();
            using (var create = new SQLiteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "fights.sql")), db))
                create.ExecuteNonQuery();
            // The connection is closed so the program can use the same file, and it is reopened
            // after the program exits.
            db.Close();

            // Console.ReadKey needs a terminal: script gives the program one.
            var program = Process.Start(new ProcessStartInfo("script",
                new[] { "-qec", "dotnet " + Path.Combine(AppContext.BaseDirectory, "MD_AlgoFight.AutoFight.dll"), "/dev/null" })
            {
                WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            // Output is read before the input is written, so a full output pipe cannot stall the
            // program while the test waits on it.
            var output = program.StandardOutput.ReadToEndAsync();
            program.StandardInput.Write("\nxabc\n250\n\n0\nq\n");
            // Closing input means the program meets end of input instead of waiting forever for
            // more keys.
            program.StandardInput.Close();
            Assert.True(program.WaitForExit(60000));
            var text = await output;
            Assert.Contains("# Nombre de combats joués: 250", text);
            Assert.Contains("---------- END ----------", text);

            db.Open();
            long Query(string sql)
            {
                using var cmd = new SQLiteCommand(sql, db);
                return (long)cmd.ExecuteScalar();
            }
            Assert.Equal(250, Query("SELECT COUNT(*) FROM fights"));
            Assert.Equal(500, Query("SELECT SUM(played) FROM cards"));
            var decided = Query("SELECT COUNT(*) FROM fights WHERE winner > 0");
            Assert.Equal(decided, Query("SELECT SUM(victory) FROM cards"));
            Assert.Equal(decided, Query("SELECT SUM(defeat) FROM cards"));
            // A draw is stored with winner, loser and damage all 0, and every fight that is not
            // decided must be such a draw.
            var draws = Query("SELECT COUNT(*) FROM fights WHERE winner = 0 AND loser = 0 AND damage = 0");
            Assert.Equal(250 - decided, draws);
            Assert.Equal(2 * draws, Query("SELECT SUM(draw) FROM cards"));
            Assert.Contains("# Nombre d'égalités: " + draws, text);
            db.Close();
            Directory.Delete(folder, true);
        }
    }
}
