using System;

namespace DaldaRel.Utilities.Log
{
    public static class Log
    {
        public static void Write(string message)
        {
            Console.WriteLine($"{DateTime.Now:O} {message}");
        }
    }
}
