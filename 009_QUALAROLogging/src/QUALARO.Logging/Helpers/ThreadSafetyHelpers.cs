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
                T val;
                lock (list)
                {
                    if (i >= list.Count)
                    {
                        break;
                    }
                    val = list[i];
                }
                yield return val;
            }
            yield break;
        }
    }
}
