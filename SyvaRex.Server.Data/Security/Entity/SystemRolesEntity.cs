using System;
using Iesi.Collections;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// represents a role that a system user can have
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]
	[Default(NameProperty)]

public class SystemRolesEntity : GenericBaseEntity 
{

	#region Constructor

	/// <summary>
	/// NHibernate needs a parameterless constructor to build entities it loads.
	/// </summary>
	public SystemRolesEntity(){}


			#endregion


	#region Fields 
	// class property field names, useful for instantiating criteria statements 
	public const String NameProperty = "Name";
	
	private string _Name;
	/// <summary>
	/// The sets are created once and exposed only through getters, so callers change their contents
	/// and never replace them.
	/// </summary>
	private readonly ISet _SystemUsersInRolesSet = new HashedSet();
	private readonly ISet _SystemPermissionsSet = new HashedSet();


		#endregion


	#region CLR Properties

	#region Name field
	/// <summary>
	/// gets or sets Name , the value for the Name property
	/// </summary>
	/// 
	[FilterableField]
	[Visible]
	virtual public string Name
	{
		get { return this._Name; }
		set { this._Name = value; }
	}
	#endregion

	#region SystemUsersInRolesSet field
	/// <summary>
	/// gets the List of SystemUsersInRolesEntity 
	/// </summary>
	virtual public ISet SystemUsersInRolesSet
	{
		get { return this._SystemUsersInRolesSet; }
	}
	#endregion

	#region SystemPermissionsSet field
	/// <summary>
	/// gets the List of SystemPermissionsEntity 
	/// </summary>
	virtual public ISet SystemPermissionsSet
	{
		get { return this._SystemPermissionsSet; }
	}
	#endregion

	#endregion


	#region ConsistentToString
	/// <summary>
	/// returns a string that represents the current object
	/// </summary>
	public override string ToString()
	{
		// This returns null when Name was never set.
		return _Name;
	}

	#endregion
}
}
