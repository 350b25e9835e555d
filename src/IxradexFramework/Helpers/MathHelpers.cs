using System;

namespace IxradexFramework.Helpers
{
    /// <summary>
    /// Random numbers with both bounds included.
    /// </summary>
    public static class MathHelpers
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>A random number in [minimum, maximum].</summary>
        public static float GetRandomNumber(float minimum, float maximum)
        {
            return minimum + (float)(_random.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (maximum - minimum);
        }

        /// <summary>A random whole number in [minimum, maximum].</summary>
        public static int GetRandomNumber(int minimum, int maximum)
        {
            return _random.Next(minimum, maximum + 1);
        }

        /// <summary>A random whole number in [min, max], e.g. Random(1, 2) gives 1 or 2.</summary>
        public static int Random(int min, int max)
        {
            return GetRandomNumber(min, max);
        }
    }
}
