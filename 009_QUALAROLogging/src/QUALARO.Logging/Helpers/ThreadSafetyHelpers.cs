/*
 * Enumerates a list by index, locking it only while reading each element so other threads can
 * modify it between yields, and stops once the index reaches Count.
 */
using System;
using System.Collections.Generic;

namespace QUALARO.Logging
{
    static class ThreadSafetyHelpers
    {
        public static IEnumerable<T> LockingEnumeration<T>(this List<T> list)
        {
            for (int i = 0; ; i++)
            {
                T item;
                lock (list)
                {
                    if (i >= list.Count)
                    {
                        break;
                    }
                    item = list[i];
                }
                yield return item;
            }
            yield break;
        }
    }
}
