/*
 * Static helpers that turn lists, sets and dictionaries into lookups or groups keyed by a named
 * property, which is read through reflection, and that copy values back out into ArrayLists. The
 * list-based methods resolve the PropertyInfo once, from the runtime type of the first element,
 * and reuse it for every element, so the list is expected to hold one type. The set overload
 * resolves it for each element instead. The Hashtable-based methods insert with Add, so a repeated
 * key throws rather than overwriting. An empty source yields an empty result.
 */
using System.Collections;
using Iesi.Collections;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.NET.Common.Core.ValueObjects;
using SyvaRex.Server.Data.Core.Components;
using System.Reflection;
using System;

namespace SyvaRex.Server.Data.Core.Utils
{
    public class HashtableUtils
    {

        /// <summary>
        /// Copies only the values and drops the keys, in the dictionary's enumeration order; for a
        /// Hashtable that order is unspecified.
        /// </summary>
        public static IList GetArrayOfArrays(IDictionary hashtable)
        {
            IList arrayOfArrays = new ArrayList();
            IDictionaryEnumerator enums = hashtable.GetEnumerator();

            while(enums.MoveNext())
            {
                arrayOfArrays.Add(enums.Value);
            }


            return arrayOfArrays;
        }
        public static IDictionary GetHashtable(IList source, string keyProperty)
        {
            IDictionary hashtable = new Hashtable();

            if (source.Count > 0)
            {
                IEnumerator enums = source.GetEnumerator();

                // If no property has the given name, prop is null and the first GetValue call
                // throws; an element of an unrelated type makes GetValue throw as well.
                Type type = source[0].GetType();
				PropertyInfo prop = type.GetProperty(keyProperty);

                while (enums.MoveNext())
                {
                    // A null key makes Hashtable.Add throw, as does a second element with the same
                    // key.
                    object key = prop.GetValue(enums.Current, null);
                    hashtable.Add(key, enums.Current);
                }
            }

            return hashtable;
        }

        /// <summary>
        /// Builds a lookup keyed by a (string, int) pair. The first property must give a string or
        /// null and the second a boxed int, because both are cast directly.
        /// </summary>
        public static DictionaryMap<Pair<string, int>, object> GetHashtable(IList source, string keyProperty1, string keyProperty2)
        {
            DictionaryMap<Pair<string, int>, object> hashtable = new DictionaryMap<Pair<string, int>, object>();

            if (source.Count > 0)
            {
                IEnumerator enums = source.GetEnumerator();

                Type type = source[0].GetType();
                PropertyInfo key1Prop = type.GetProperty(keyProperty1);
                PropertyInfo key2Prop = type.GetProperty(keyProperty2);

                while (enums.MoveNext())
                {
                    object current = enums.Current;
                    object key1 = key1Prop.GetValue(current, null);
                    object key2 = key2Prop.GetValue(current, null);

                    if(key1 is string)
                    {
                        string realKey1 =  (string)key1;

                        // Only the text before the first semicolon is kept, so "Orders;Customer"
                        // becomes "Orders".
                        if(realKey1.Contains(";"))
                        {
                            //ignore the parent type in the name of the system object
                            key1 = realKey1.Substring(0, realKey1.IndexOf(";"));
                        }
                    }
                        // Unboxing to int throws InvalidCastException when key2 is a long, a short
                        // or null.
                        hashtable.Add(new Pair<string, int>((string)key1, (int)key2), current);
                   
                }
            }

            return hashtable;
        }

        /// <summary>
        /// Keys go through Convert.ToString, so an int 5 and a string "5" in the same list map to
        /// the same key.
        /// </summary>
        public static DictionaryMap<string, object> GetDictionaryMap(IList source, string keyProperty)
        {
            DictionaryMap<string, object> hashtable = new DictionaryMap<string, object>();

            if (source.Count > 0)
            {
                IEnumerator enums = source.GetEnumerator();

                Type type = source[0].GetType();
                PropertyInfo prop = type.GetProperty(keyProperty);

                while (enums.MoveNext())
                {
                    object current = enums.Current;
                    object key= prop.GetValue(current, null);
                    hashtable.Add(Convert.ToString(key), current);
                }
            }

            return hashtable;
        }
        /// <summary>
        /// Load data from iesi set to common hashtables.
        /// </summary>
        public static IDictionary GetHashtable(ISet source, string keyProperty)
        {
            IDictionary hashtable = new Hashtable();
            

            if (source.Count > 0)
            {
                IEnumerator enums = source.GetEnumerator();

                while (enums.MoveNext())
                {
                    // Unlike the list overloads, the property is looked up on each element's own
                    // type, so the set may mix types as long as each has the named property.
                    Type type = enums.Current.GetType();
                    PropertyInfo prop = type.GetProperty(keyProperty);

                    object key = prop.GetValue(enums.Current, null);
                    hashtable.Add(key, enums.Current);
                }
            }

            return hashtable;
        }

        /// <summary>
        /// Keeps only the elements whose filter property equals filterValue, keyed by an int. The
        /// filter value and the key are both parsed from their ToString text, so a long 7 becomes
        /// the int 7. Non-numeric text throws FormatException, and a null value throws when
        /// ToString is called.
        /// </summary>
        public static IDictionary GetFilteredHashtable(IList source, string keyProperty, string filterProperty, int filterValue)
        {
            IDictionary hashtable = new Hashtable();

            if (source.Count > 0)
            {
                IEnumerator enums = source.GetEnumerator();

                Type type = source[0].GetType();
                PropertyInfo prop = type.GetProperty(keyProperty);
                PropertyInfo filterProp = type.GetProperty(filterProperty);

                while (enums.MoveNext())
                {
                    int filteredProperty = int.Parse(filterProp.GetValue(enums.Current, null).ToString());

                    if (filteredProperty == filterValue)
                    {
                        // Keys are stored as boxed ints, so lookups must use an int, not a long or
                        // a string.
                        int key = int.Parse(prop.GetValue(enums.Current, null).ToString());
                        hashtable.Add(key, enums.Current);
                    }
                }
            }


            return hashtable;
        }

        /// <summary>
        /// Keeps the matches in source order, using the same int-parse rule as
        /// GetFilteredHashtable.
        /// </summary>
        public static IList GetFilteredList(IList source, string filterProperty, int filterValue)
        {
            IList list = new ArrayList();

            if (source.Count > 0)
            {
                IEnumerator enums = source.GetEnumerator();

                Type type = source[0].GetType();
                PropertyInfo filterProp = type.GetProperty(filterProperty);

                while (enums.MoveNext())
                {
                    int filteredProperty = int.Parse(filterProp.GetValue(enums.Current, null).ToString());

                    if (filteredProperty == filterValue)
                    {
                        list.Add(enums.Current);
                    }
                }
            }


            return list;
        }

        /// <summary>
        /// Groups a list by a common integer key: the hashtable key is the value of the key property
        /// and the value is a list of all the objects that share that key.
        /// </summary>
        public static IDictionary GetHashtableGroupedListByKey(IList source, string keyProperty)
        {
            IDictionary hashtable = new Hashtable();

            if (source.Count > 0)
            {
                IEnumerator enums = source.GetEnumerator();

                Type type = source[0].GetType();
                PropertyInfo prop = type.GetProperty(keyProperty);

                while (enums.MoveNext())
                {
                    // Same int-parse rule as GetFilteredHashtable, so the key property may be any
                    // type whose text is an integer.
                    int key = int.Parse(prop.GetValue(enums.Current, null).ToString());

                    // The Hashtable indexer returns null for a missing key, which marks the first
                    // item of a new group; each group keeps source order.
                    IList list = (IList)hashtable[key];

                    if (list == null)
                    {
                        list = new ArrayList();
                        list.Add(enums.Current);
                        hashtable.Add(key, list);
                    }
                    else
                    {
                        list.Add(enums.Current);
                    }
                }
            }


            return hashtable;
        }
        /// <summary>
        /// Groups a list by a composite key of two integer properties: the hashtable key is the pair of values
        /// and the value is a list of all the objects that share that key.
        /// </summary>
		public static IDictionary GetHashtableGroupedListByCompositeKeyTwoIntegers(IList source, string keyPropertyOne, string keyPropertyTwo)
		{
			IDictionary hashtable = new Hashtable();

			if (source.Count > 0)
			{
				IEnumerator enums = source.GetEnumerator();

				Type type = source[0].GetType();
				PropertyInfo propOne = type.GetProperty(keyPropertyOne);
				PropertyInfo propTwo = type.GetProperty(keyPropertyTwo);


				while (enums.MoveNext())
				{
					// A new key object is made for each element, so grouping depends on
					// PairIdComponent treating equal Key1 and Key2 values as equal keys in the
					// Hashtable.
					PairIdComponent pairKey = new PairIdComponent();

					int keyOne = int.Parse(propOne.GetValue(enums.Current, null).ToString());
					int keyTwo = int.Parse(propTwo.GetValue(enums.Current, null).ToString());
					pairKey.Key1 = keyOne;
					pairKey.Key2 = keyTwo;

					IList list = (IList)hashtable[pairKey];

					if (list == null)
					{
						list = new ArrayList();
						list.Add(enums.Current);
						hashtable.Add(pairKey, list);
					}
					else
					{
						list.Add(enums.Current);
					}
				}
			}


			return hashtable;
		}

        /// <summary>
        /// Copies the set's elements into a new ArrayList in the set's enumeration order.
        /// </summary>
        public static IList GetIListFromISet(ISet iesiSet)
        {
            IList arrayList = new ArrayList();

            IEnumerator enums = iesiSet.GetEnumerator();

            while (enums.MoveNext())
            {
                arrayList.Add(enums.Current);
            }

            return arrayList;
        }

        /// <summary>
        /// Does the same as GetArrayOfArrays: the values in enumeration order, with the keys
        /// dropped.
        /// </summary>
        public static IList GetIListFromIDictionary(IDictionary dictionary)
        {
            IList arrayList = new ArrayList();

            IDictionaryEnumerator enums = dictionary.GetEnumerator();

            while (enums.MoveNext())
            {
                arrayList.Add(enums.Value);
            }

            return arrayList;
        }
    }
}
