using System;

namespace LogicModule
{
    // The battle logic's trace, written to the game's log (the colour marks the kind of line).
    public static class Log
    {
        public static void WriteLine(string text)
        {
            LogManager.Log_Debug(text);
        }

        public static void WriteLine(string text, ConsoleColor color)
        {
            if (color == ConsoleColor.Red)
            {
                LogManager.Log_Error(text);
            }
            else
            {
                LogManager.Log_Debug(text);
            }
        }
    }
}
