using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// indicates the role of a system user
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]

public class SystemUsersInRolesEntity : GenericBaseEntity 
{

	#region Constructor

	/// <summary>
	/// This entity links one user to one role, and both references stay null until they are
	/// assigned.
	/// </summary>
	public SystemUsersInRolesEntity(){}


			#endregion


	#region Fields 
	
	private SystemUsersEntity _SystemUser ;
	private SystemRolesEntity _SystemRole ;


		#endregion


	#region CLR Properties

	#region SystemUser field
	/// <summary>
	/// gets or sets the SystemUsersEntity that represents SystemUser
	/// </summary>
	virtual public SystemUsersEntity SystemUser
	{
		// The properties are virtual so that NHibernate can proxy them.
		get { return this._SystemUser; }
		set { this._SystemUser = value; }
	}
	#endregion

	#region SystemRole field
	/// <summary>
	/// gets or sets the SystemRolesEntity that represents SystemRole
	/// </summary>
	virtual public SystemRolesEntity SystemRole
	{
		get { return this._SystemRole; }
		set { this._SystemRole = value; }
	}
	#endregion

	#endregion
}
}
