/*
 * Base entity that gives every subclass an untyped Id, an int Version and a per-instance GUID
 * string, and defines equality and hashing on them. Equals accepts only an object of exactly the
 * same runtime type. It then compares the string form of each side's Id, and uses the
 * ComparingGuid when an Id is null. GetHashCode makes the same choice, so the hash code of a new
 * entity changes once an Id is assigned.
 */
using System;using log4net;

namespace SyvaRex.Server.Data.Core.Entity {
	[Serializable]
	public class GenericBaseEntity : IGenericBaseEntity {
		private static readonly ILog _Log = LogManager.GetLogger(typeof (GenericBaseEntity)); // Activar el logger para esta clase

		public const string IdProperty = "Id";

		//Private variables for the properties
		protected object _Id;
		protected int _Version;
		/// <summary>
		/// Set to a fresh GUID in the constructor, so two entities that both have a null Id compare
		/// unequal while each instance still equals itself; the public setter lets one instance
		/// take over another's identity.
		/// </summary>
		private String _ComparingGuid;

		public GenericBaseEntity() {
			_ComparingGuid = Guid.NewGuid().ToString();
		}

		public virtual object Id {
			get { return _Id; }
			set { _Id = value; }
		}

		public virtual int Version {
			get { return _Version; }
			set { _Version = value; }
		}

		public virtual String ComparingGuid {
			get { return _ComparingGuid; }
			set { _ComparingGuid = value; }
		}

		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}

			// DBNull.Value is treated like null and never equals an entity.
			if (obj.Equals(DBNull.Value)) {
				return false;
			}

			if (ReferenceEquals(this, obj)) // Si las referencias en memoria son iguales devuelve true.
				return true;

			var entity = obj as GenericBaseEntity;
			// The runtime types must match exactly, so a subclass instance never equals a
			// base-class instance with the same Id, even though the cast above succeeds.
			if (entity == null || entity.GetType() != GetType()) {
				return false;
			}
			// Example: two entities of one type with Ids 5 and 5 both reduce to "5" and are equal;
			// an entity with Id 5 and one with a null Id compare "5" against a GUID string and
			// differ.
			var objectComparing = entity.Id != null ? entity.Id.ToString() : entity.ComparingGuid;
			var thisComparing = _Id != null ? _Id.ToString() : _ComparingGuid;
			return objectComparing.Equals(thisComparing);
		}

		public override int GetHashCode() {
			// Uses the Id's own hash rather than the string that Equals compares, and uses the
			// GUID's hash while the Id is null.
			return _Id != null ? _Id.GetHashCode() : _ComparingGuid.GetHashCode();
		}
	}
}
