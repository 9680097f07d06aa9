/*
 * Adds an in-place shuffle for any IList, using Unity's random generator.
 */
using System.Collections.Generic;

public static class ListOperation
{
    //Fisher-Yates Shuffle
    public static void Shuffle<T>(this IList<T> list)
    {
        var count = list.Count;
        var last = count - 1;

        for (var i = 0; i < last; ++i)
        {
            var currentValue = list[i];
            // Integer Range excludes count, so r spans i to count-1.
            var r = UnityEngine.Random.Range(i, count);
            list[i] = list[r];
            list[r] = currentValue;
        }
    }
}
