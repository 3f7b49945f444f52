/*
 * Compares to another object using a caller-supplied non-generic IComparer and returns an int.
 */
using System;
using System.Collections;

namespace UniRx
{
    public interface IStructuralComparable
    {
        int CompareTo(Object other, IComparer comparer);
    }
}
