using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// Represents the lock of an instance of a business object on which a System Object acts<see cref="SystemObjectsEntity"/>.<br/>
	/// The number of records in this table must be modified, managed and deleted (if necessary). <br/>
	/// Defines who is editing an object, or who is using it. This owner defines a second access mode to an object.<br/>
	/// The user issuing the request is stored, too.<br/>
	/// <example>For example, 
	/// admin_user can change the status of a Person if Person.IdPerson = 1 and no other user than admin_user
	/// can do it until admin_user releases the lock</example>
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]
	public class SystemObjectLocksEntity : GenericBaseEntity
	{
		#region Properties

		public const String IdObjectInstanceProperty = "IdObjectInstance";
		public const String LockBeginProperty = "LockBegin";
		public const String SystemUserProperty = "SystemUser";
		public const String SystemObjectProperty = "SystemObject";

		public const string ClientSessionProperty = "ClientSession";

		#endregion

		//Private variables for the properties
		private String _IdObjectInstance;
		private DateTime _LockBegin;
		private SystemUsersEntity _SystemUser;
		private SystemObjectsEntity _SystemObject;
		/// <summary>
		/// Ties the lock to the session that created it as well as to the user.
		/// </summary>
		private ClientSessionsEntity _ClientSession;

		public SystemObjectLocksEntity() { } // Constructor required by Nhibernate

		public virtual string IdObjectInstance {
			get { return _IdObjectInstance; }
			set { _IdObjectInstance = value; }
		}

		public virtual DateTime LockBegin {
			get { return _LockBegin; }
			set { _LockBegin = value; }
		}

		public virtual SystemUsersEntity SystemUser {
			get { return _SystemUser; }
			set { _SystemUser = value; }
		}

		public virtual SystemObjectsEntity SystemObject {
			get { return _SystemObject; }
			set { _SystemObject = value; }
		}

		public virtual ClientSessionsEntity ClientSession
		{
			get { return _ClientSession; }
			set { _ClientSession = value; }
		}
	}
}
