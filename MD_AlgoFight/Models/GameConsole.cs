using System;

namespace MD_AlgoFight.Models
{
    /// <summary>
    /// Writes the game's messages to the console, one colour for each kind.
    /// </summary>
    public static class GameConsole
    {
        public static void Error(string _text)
        {
            WriteLine(_text, ConsoleColor.Red);
        }

        public static void Warning(string _text)
        {
            WriteLine(_text, ConsoleColor.Yellow);
        }

        public static void Attack(string _text)
        {
            WriteLine(_text, ConsoleColor.Cyan);
        }

        private static void WriteLine(string _text, ConsoleColor _color)
        {
            Console.ForegroundColor = _color;
            Console.WriteLine(_text);
            Console.ResetColor();
        }
    }
}
