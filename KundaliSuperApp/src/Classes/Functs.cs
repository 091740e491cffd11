using System;

namespace KundaliSuperApp.Classes
{
    public static class Functs
    {
        /// <summary>
        /// A random whole number from min to max, both included.
        /// </summary>
        public static int RandomNum(int min, int max)
        {
            return Random.Shared.Next(min, max + 1);
        }
    }
}
