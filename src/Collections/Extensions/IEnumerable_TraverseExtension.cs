/*
 * Lazily lists every item reachable from the given roots through children, each item once. A stack
 * and a seen set make cycles and shared children safe. An item is yielded when it is first
 * discovered, before its children are requested. For example, roots [A] with A→[B,C], B→[E] and
 * C→[D] give A, B, C, D, E.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.Collections.Extensions
{
    public static class IEnumerable_TraverseExtension
    {
        public static IEnumerable<T> Traverse<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> children)
        {
            var seen = new HashSet<T>();
            var stack = new Stack<T>();

            foreach (var item in items)
            {
                if(seen.Contains(item))
                    continue;

                seen.Add(item);
                stack.Push(item);
                yield return item;

                while (stack.Count > 0)
                {
                    var current = stack.Pop();
                    foreach (var newItem in children(current))
                    {
                        if(seen.Contains(newItem))
                            continue;
                        seen.Add(newItem);
                        stack.Push(newItem);
                        yield return newItem;
                    }
                }
            }
        }
    }
}
