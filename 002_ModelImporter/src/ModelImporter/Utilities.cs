using System;
using System.Collections.Generic;

namespace ModelImporter
{
    static class Utilities
    {
        public static void Swap<T>(ref T a, ref T b)
        {
            T t = a; a = b; b = t;
        }

        public static void Swap<T>(IList<T> list, int i, int j)
        {
            T t = list[i]; list[i] = list[j]; list[j] = t;
        }

        /// <summary>
        /// Removes every item that matches, one by one, so an observable list reports each removal.
        /// </summary>
        public static void RemoveAll<T>(IList<T> list, Func<T, bool> match)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (match(list[i])) list.RemoveAt(i);
            }
        }
    }
}
