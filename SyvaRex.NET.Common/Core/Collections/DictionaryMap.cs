using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SyvaRex.NET.Common.Core.Collections
{
    /// <summary>
    /// Dictionary whose indexer gives default(V) for a missing key, also when it is read through
    /// IDictionary&lt;K,V&gt;. Add throws on a duplicate key; Put adds or replaces.
    /// </summary>
    [Serializable]
    public class DictionaryMap<K, V> : Dictionary<K, V>, IDictionary<K, V>
    {
        public DictionaryMap()
        {
        }

        protected DictionaryMap(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public new V this[K key]
        {
            get
            {
                V value;
                return TryGetValue(key, out value) ? value : default(V);
            }
            set { base[key] = value; }
        }

        public void Put(K key, V value)
        {
            base[key] = value;
        }
    }
}
