/*
 * Maps the entities' non-generic set properties through NHibernate's user collection type.
 * NHibernate gets a PersistentNonGenericSet over a HashSet<object> from Instantiate when it loads
 * a collection, and from Wrap when it takes the set an entity already holds, whose elements are
 * copied into a new HashSet. ReplaceElements empties the target and refills it from the original,
 * so the target object stays the same instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate.Collection;
using NHibernate.Collection.Generic;
using NHibernate.Engine;
using NHibernate.Persister.Collection;
using NHibernate.UserTypes;

namespace SyvaRex.Server.Data.Core.Dao
{
	/// <summary>
	/// Collection type of the entities' non-generic Iesi.Collections.ISet properties: NHibernate 5
	/// maps generic sets only, so the persistent set is a generic set of objects that is also an ISet.
	/// </summary>
	public class NonGenericSetType : IUserCollectionType
	{
		public IPersistentCollection Instantiate(ISessionImplementor session, ICollectionPersister persister)
		{
			return new PersistentNonGenericSet(session);
		}

		public IPersistentCollection Wrap(ISessionImplementor session, object collection)
		{
			return new PersistentNonGenericSet(session, new HashSet<object>(Copy((IEnumerable)collection)));
		}

		public IEnumerable GetElements(object collection)
		{
			return (IEnumerable)collection;
		}

		public bool Contains(object collection, object entity)
		{
			return ((Iesi.Collections.ISet)collection).Contains(entity);
		}

		public object IndexOf(object collection, object entity)
		{
			// A set has no element positions, so there is never an index to give.
			return null;
		}

		public object ReplaceElements(object original, object target, ICollectionPersister persister, object owner, IDictionary copyCache, ISessionImplementor session)
		{
			Iesi.Collections.ISet targetSet = (Iesi.Collections.ISet)target;
			// Removal runs over a copy, because removing from the set while enumerating it would
			// throw.
			foreach (object element in Copy((IEnumerable)targetSet))
				targetSet.Remove(element);
			foreach (object element in (IEnumerable)original)
				targetSet.Add(element);
			return target;
		}

		/// <summary>
		/// PersistentGenericSet takes this as its ISet of objects.
		/// </summary>
		public object Instantiate(int anticipatedSize)
		{
			return new HashSet<object>();
		}

		/// <summary>
		/// Snapshot of the elements, so the source can change while the copy is walked.
		/// </summary>
		private static List<object> Copy(IEnumerable elements)
		{
			List<object> copy = new List<object>();
			foreach (object element in elements)
				copy.Add(element);
			return copy;
		}
	}

	/// <summary>
	/// Persistent set of the NonGenericSetType.
	/// </summary>
	[Serializable]
	public class PersistentNonGenericSet : PersistentGenericSet<object>, Iesi.Collections.ISet
	{
		public PersistentNonGenericSet(ISessionImplementor session) : base(session)
		{
		}

		public PersistentNonGenericSet(ISessionImplementor session, ISet<object> set) : base(session, set)
		{
		}

		void ICollection.CopyTo(Array array, int index)
		{
			// Elements go in enumeration order from index onward; the array must have room for all
			// of them.
			foreach (object element in this)
				array.SetValue(element, index++);
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}
	}
}
