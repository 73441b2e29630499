using System;
using Iesi.Collections;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// Defines the permission of a Role <see cref="SystemRolesEntity"/> over a 
	/// System Object <see cref="SystemObjectsEntity"/>.
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]
	public class SystemPermissionsEntity : GenericBaseEntity
	{
		private SystemRolesEntity _SystemRole;
		private SystemObjectsEntity _SystemObject;
		private int _OperationType;

		public SystemPermissionsEntity() { } // Constructor required by Nhibernate

		public virtual SystemRolesEntity SystemRole {
			get { return _SystemRole; }
			set { _SystemRole = value; }
		}

		public virtual SystemObjectsEntity SystemObject {
			get { return _SystemObject; }
			set { _SystemObject = value; }
		}

		public virtual int OperationType {
			get { return _OperationType; }
			set { _OperationType = value; }
		}
	}
}
