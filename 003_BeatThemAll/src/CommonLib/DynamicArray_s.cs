using System;
using System.Collections.Generic;
namespace CommonLib;

/// <summary>A growable array of structs: array holds the items, count how many are used.</summary>
public struct DynamicArray_s<T>
{
    public T[] array;

    public int count;

}

/// <summary>
/// A pool of lists: Borrow hands out an empty list, and disposing the returned guard clears it and
/// gives it back.
/// </summary>
public static class PoolList<T>
{
    [ThreadStatic]
    static Stack<List<T>> pool;

    public static Guard Borrow(out List<T> list)
    {
        pool ??= new Stack<List<T>>();
        list = pool.Count > 0 ? pool.Pop() : new List<T>();
        return new Guard(list);
    }

    public readonly struct Guard : IDisposable
    {
        readonly List<T> list;

        public Guard(List<T> list) { this.list = list; }

        public void Dispose()
        {
            if (list == null)
                return;
            list.Clear();
            (pool ??= new Stack<List<T>>()).Push(list);
        }
    }
}
