using System;using System.Collections;using Iesi.Collections;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.NET.Common.Attributes.Validation;
using SyvaRex.Server.Data.Core.Entity;
using FilterableFieldAttribute=SyvaRex.NET.Common.Attributes.FilterableFieldAttribute;
using VisibleAttribute=SyvaRex.NET.Common.Attributes.VisibleAttribute;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// Represents an API of your .NET application to which access will be limited. <br/>
	/// A System Object is like a 'controller', can have operations on it, and in NO case on the data it manages. <br/>
	/// This data is managed by <see cref="BusinessObjectsEntity"/>.
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]
	public class SystemObjectsEntity : GenericBaseEntity
	{
		public const String SystemObjectEntityName = "SystemObjectsEntity";
		public const String NameProperty = "Name";
		public const string LockTypeProperty = "LockType";
		public const string SystemObjectTypeProperty = "SystemObjectType";
		public const String DescriptionProperty = "Description";

		//Private variables for the properties
		private int _SystemObjectType;
		private String _Name;
		private int _LockType;

		private String _Description;

		/// <summary>
		/// The three sets are readonly and exposed without setters, so callers and NHibernate
		/// change their contents and never swap the instances.
		/// </summary>
		private readonly ISet _SystemPermissionsSet = new HashedSet();
		private readonly ISet _SystemObjectLocksSet = new HashedSet();
		private readonly ISet _SystemObjectLockHistorySet = new HashedSet();

		/// <summary>
		/// NHibernate needs a parameterless constructor and virtual members to build proxies.
		/// </summary>
		public SystemObjectsEntity() { } // Constructor required by Nhibernate

		[Visible]
		[FieldLength(500)]
		[FilterableField]
		[Required]
		public virtual string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		[FilterableField]
		[Visible]
		[Required]
		[FieldLength(200)]
		public virtual string Description {
			get { return _Description; }
			set { _Description = value; }
		}

		[Required]
		[Visible]
		[FilterableField]
		[FieldLength(200)]
		public virtual int LockType {
			get { return _LockType; }
			set { _LockType = value; }
		}

		[Visible]
		[Required]
		[FilterableField]
		public virtual int SystemObjectType {
			get { return _SystemObjectType; }
			set { _SystemObjectType = value; }
		}

		public virtual ISet SystemPermissionsSet {
			get { return _SystemPermissionsSet; }
		}

		public virtual ISet SystemObjectLockHistorySet {
			get { return _SystemObjectLockHistorySet; }
		}

		public virtual ISet SystemObjectLocksSet {
			get { return _SystemObjectLocksSet; }
		}

		/// <summary>
		/// Returns null while Name is unset.
		/// </summary>
		public override string ToString() {
			return _Name;
		}
	}
}
