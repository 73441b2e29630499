using System;
using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Server.Data.Security.DTO
{
	/// <summary>
	/// DataTransferObject for returning the user logged in
	/// </summary>
	[Serializable]
	public class LoginDTO
	{
		private SystemUsersEntity _SystemUserEntity;
		/// <summary>
		/// IdSession is typed object, so any session identifier fits; the parameterless constructor
		/// leaves both fields null.
		/// </summary>
		private object _IdSession;

		/// <summary>
		/// Constructor
		/// </summary>
		public LoginDTO()
		{}

		/// <summary>
		/// Constructor, 
		/// </summary>
		/// <param name="systemUserEntity"></param>
		/// <param name="idSession"></param>
		public LoginDTO(SystemUsersEntity systemUserEntity, object idSession)
		{
			// Neither argument is checked, so null values are stored as given.
			_SystemUserEntity = systemUserEntity;
			_IdSession = idSession;
		}

		///<summary>
		/// Represents a system user
		/// </summary>
		public SystemUsersEntity SystemUserEntity
		{
			get { return _SystemUserEntity; }
			set { _SystemUserEntity = value;}
		}

		///<summary>
		/// Gets or sets the identifier of the user session
		/// </summary>
		public object IdSession
		{
			get { return _IdSession; }
			set { _IdSession = value;}
		}
	}
}
