/*
 * Returns a uniformly random element of a list, throwing on a null or empty list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ListExtensions
{
    public static T GetRandom<T>(this List<T> list)
    {
        if (list == null || list.Count == 0)
            throw new InvalidOperationException("List is null or empty.");

        // The integer Range excludes its upper bound, so the index runs from 0 to Count-1.
        int index = UnityEngine.Random.Range(0, list.Count);
        return list[index];
    }
}
