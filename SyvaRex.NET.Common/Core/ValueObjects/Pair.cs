/*
 * Immutable pair whose equality and hash both use the default comparers of T1 and T2, so two pairs
 * built from equal values find the same dictionary entry.
 */
using System;
using System.Collections.Generic;

namespace SyvaRex.NET.Common.Core.ValueObjects
{
    /// <summary>
    /// Two values, equal and hashed by value, so that a pair can be a dictionary key.
    /// </summary>
    [Serializable]
    public class Pair<T1, T2>
    {
        private readonly T1 _First;
        private readonly T2 _Second;

        public Pair(T1 first, T2 second)
        {
            _First = first;
            _Second = second;
        }

        public T1 First
        {
            get { return _First; }
        }

        public T2 Second
        {
            get { return _Second; }
        }

        public override bool Equals(object obj)
        {
            // The as-cast makes a null or an object of another type compare unequal instead of
            // throwing.
            Pair<T1, T2> other = obj as Pair<T1, T2>;
            return other != null && EqualityComparer<T1>.Default.Equals(_First, other._First)
                && EqualityComparer<T2>.Default.Equals(_Second, other._Second);
        }

        public override int GetHashCode()
        {
            // Example: hashes 2 and 5 give 2*31+5 = 67, while the swapped pair gives 5*31+2 = 157,
            // so order matters.
            return EqualityComparer<T1>.Default.GetHashCode(_First) * 31 + EqualityComparer<T2>.Default.GetHashCode(_Second);
        }
    }
}
