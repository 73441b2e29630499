/*
 * Flat transfer form of a SystemObjectLocksEntity. The lock's instance id and start time are
 * copied as they are, while the related user and system object are reduced to strings.
 * RootPropertyName ties each property to the entity member of the same name. The Sort values order
 * the visible columns as system object, then user, then lock start.
 */
using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.DTO;

namespace SyvaRex.Server.Data.Security.DTO
{
	[Serializable]
	[RootEntityType(typeof(SyvaRex.Server.Data.Security.Entity.SystemObjectLocksEntity))]
	public class SystemObjectLocksDTO : GenericBaseDTO
	{
		public const String SystemObjectLocksDTOName = "SystemObjectLocksDTO";

		public const String SystemObjectTypeSystemObjectTypeNamePropertyName = "SystemObjectTypeSystemObjectTypeName";

		private String _IdObjectInstance;
		private DateTime _LockBegin;
		private String _SystemUser;
		private String _SystemObject;

		public SystemObjectLocksDTO(object id, string idObjectInstance, DateTime lockBegin, string systemUser, string systemObject) {
			Id = id;
			_IdObjectInstance = idObjectInstance;
			_LockBegin = lockBegin;
			_SystemUser = systemUser;
			_SystemObject = systemObject;
		}

		/// <summary>
		/// Unlike the other three properties, this one has no Visible or Sort attribute.
		/// </summary>
		[RootPropertyName("IdObjectInstance")]
		public string IdObjectInstance {
			get { return _IdObjectInstance; }
			set { _IdObjectInstance = value; }
		}

		[RootPropertyName("LockBegin")]
		[Visible]
		[Sort(2)]
		public DateTime LockBegin {
			get { return _LockBegin; }
			set { _LockBegin = value; }
		}

		/// <summary>
		/// The ManyToOneProperty argument matches the Username property of SystemUsersEntity, which
		/// is the type of the entity's SystemUser.
		/// </summary>
		[RootPropertyName("SystemUser")]
		[ManyToOneProperty("Username")]
		[Visible]
		[Sort(1)]
		public string SystemUser {
			get { return _SystemUser; }
			set { _SystemUser = value; }
		}

		/// <summary>
		/// Here the argument matches the Name property of SystemObjectsEntity, which is the type of
		/// the entity's SystemObject.
		/// </summary>
		[RootPropertyName("SystemObject")]
		[ManyToOneProperty("Name")]
		[Visible]
		[Sort(0)]
		public string SystemObject {
			get { return _SystemObject; }
			set { _SystemObject = value; }
		}
	}
}
