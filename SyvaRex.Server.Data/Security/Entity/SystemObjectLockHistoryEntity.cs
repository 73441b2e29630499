using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// stores the lock history of a system object
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]

public class SystemObjectLockHistoryEntity : GenericBaseEntity 
{

	#region Constructor
	/// <summary>
	/// NHibernate builds this entity through its parameterless constructor.
	/// </summary>
	public SystemObjectLockHistoryEntity(){}


	#endregion

#region Fields
	/// <summary>
	/// The object instance id is stored as a string, while lock calls in ISecurityDao take the id
	/// as object.
	/// </summary>
	private string _IdObjectInstance;
	/// <summary>
	/// LockBegin is not nullable, so it reads DateTime.MinValue until it is assigned.
	/// </summary>
	private DateTime _LockBegin;
	/// <summary>
	/// A null value means no lock end is recorded.
	/// </summary>
	private DateTime? _LockEnd;
	private SystemUsersEntity _SystemUser;
	private SystemObjectsEntity _SystemObject;
	/// <summary>
	/// The user, the system object and the client session references are all null until they are
	/// assigned.
	/// </summary>
	private ClientSessionsEntity _ClientSession;
		#endregion
#region CLR Properties
#region IdObjectInstance field
	///<summary>
	/// gets or sets IdObjectInstance , the value for the IdObjectInstance property
	///</summary>
	virtual public string IdObjectInstance
	{
		get { return this._IdObjectInstance; }
		set { this._IdObjectInstance = value; }
	}
	#endregion
#region LockBegin field
	///<summary>
	/// gets or sets LockBegin , the value for the LockBegin property
	///</summary>
	virtual public DateTime LockBegin
	{
		get { return this._LockBegin; }
		set { this._LockBegin = value; }
	}
	#endregion
#region LockEnd field
	///<summary>
	/// can be null, back-end applications should decide the appropriate delay for each object type
	///</summary>
	virtual public DateTime? LockEnd
	{
		get { return this._LockEnd; }
		set { this._LockEnd = value; }
	}
	#endregion
#region SystemUser field
	///<summary>
	/// gets or sets the SystemUsersEntity that represents SystemUser
	///</summary>
	virtual public SystemUsersEntity SystemUser
	{
		get { return this._SystemUser; }
		set { this._SystemUser = value; }
	}
	#endregion
#region SystemObject field
	///<summary>
	/// gets or sets the SystemObjectsEntity that represents SystemObject
	///</summary>
	virtual public SystemObjectsEntity SystemObject
	{
		get { return this._SystemObject; }
		set { this._SystemObject = value; }
	}
	#endregion
#region ClientSession field
	///<summary>
	/// gets or sets the ClientSessionsEntity that represents ClientSession
	///</summary>
	virtual public ClientSessionsEntity ClientSession
	{
		get { return this._ClientSession; }
		set { this._ClientSession = value; }
	}
	#endregion
#endregion
}
	
}
