// Stand-in for the non-generic ISet and HashedSet of Iesi.Collections, which no served version
// of that package has any more. Only the members this project calls, handed on to HashSet<object>.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Iesi.Collections
{
    /// <summary>
    /// Non-generic set of objects.
    /// </summary>
    public interface ISet : ICollection
    {
        bool Add(object o);
        bool Remove(object o);
        bool Contains(object o);
    }

    /// <summary>
    /// ISet kept in a HashSet of objects.
    /// </summary>
    [Serializable]
    public class HashedSet : ISet
    {
        private readonly HashSet<object> _Items = new HashSet<object>();

        public bool Add(object o) { return _Items.Add(o); }
        public bool Remove(object o) { return _Items.Remove(o); }
        public bool Contains(object o) { return _Items.Contains(o); }
        public int Count { get { return _Items.Count; } }
        public object SyncRoot { get { return _Items; } }
        public bool IsSynchronized { get { return false; } }
        public void CopyTo(Array array, int index) { ((ICollection)new List<object>(_Items)).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
    }
}
