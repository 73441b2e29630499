/*
 * Pairs a parent entity with a string-keyed map of collections, so a master record and its detail
 * collections travel as one object. The first constructor starts with a new empty map. The second
 * adopts the caller's map, so entries added through Put also appear in the caller's instance.
 */
using System.Collections;
using SyvaRex.NET.Common.Core.Collections;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Core.Entity {
	public class MasterDetailContext<T> where T : IGenericBaseEntity {
		private IGenericBaseEntity _ParentEntity;
		private readonly DictionaryMap<string, ICollection> _ManyToOneMap = new DictionaryMap<string, ICollection>();

		public MasterDetailContext(IGenericBaseEntity entity) {
			_ParentEntity = entity;
		}
		public MasterDetailContext(IGenericBaseEntity entity, DictionaryMap<string, ICollection> manyToOneMap) {
			_ParentEntity = entity;
			_ManyToOneMap = manyToOneMap;
		}

		public IGenericBaseEntity ParentEntity {
			get { return _ParentEntity; }
			set { _ParentEntity = value; }
		}

		/// <summary>
		/// Returns the map reference itself, so callers can change its contents but cannot replace
		/// the map.
		/// </summary>
		public DictionaryMap<string, ICollection> ManyToOneMap {
			get { return _ManyToOneMap; }
		}

		public void Put(string key, ICollection item) {
			_ManyToOneMap.Put(key, item);
		}
	}
}
