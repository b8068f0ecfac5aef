/*
 * Adds a ForEach extension that runs an action on each item of a sequence, in enumeration order.
 */
using System;
using System.Collections.Generic;
namespace SplitTheBill.ViewModels.PCL
{
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
                action(item);
        }
    }
}
