/*
 * Adds a wrap-around NextOf to lists: after the last item, or after an item not found, it returns
 * the first.
 */
using System;
using System.Collections.Generic;

namespace ZALTELIO.Player.Extensions
{
    public static class IListExtension
    {
        public static T NextOf<T>(this IList<T> list, T item)
        {
            return list[list.IndexOf(item) + 1 == list.Count ? 0 : list.IndexOf(item) + 1];
        }
    }
}
