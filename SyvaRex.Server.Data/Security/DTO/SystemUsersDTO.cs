/*
 * Transfer form of a SystemUsersEntity carrying names, username, e-mail, authentication type and
 * superuser flag; it has no password field. Sort orders the visible columns as username, last
 * name, first name, e-mail, superuser flag, then the derived authentication type name.
 */
using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.DTO;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;

namespace SyvaRex.Server.Data.Security.DTO
{
	[Serializable]
	[RootEntityType(typeof(SystemUsersEntity))]
	public class SystemUsersDTO : GenericBaseDTO
	{
		private string _FirstName;
		private string _LastName;
		private string _Username;
		private string _Email;
		private int _AuthenticationType;
		private bool _IsSuperuser;

		public SystemUsersDTO(object id, string firstName, string lastName, string username, string email, int authenticationType, bool isSuperuser) {
			Id = id;
			_FirstName = firstName;
			_LastName = lastName;
			_Username = username;
			_Email = email;
			_AuthenticationType = authenticationType;
			_IsSuperuser = isSuperuser;
		}

		[RootPropertyName("FirstName")]
		[Visible]
		[Sort(2)]
		public string FirstName {
			get { return _FirstName; }
			set { _FirstName = value; }
		}

		[RootPropertyName("LastName")]
		[Visible]
		[Sort(1)]
		public string LastName {
			get { return _LastName; }
			set { _LastName = value; }
		}

		[RootPropertyName("Username")]
		[Visible]
		[Sort(0)]
		public string Username {
			get { return _Username; }
			set { _Username = value; }
		}

		[RootPropertyName("Email")]
		[Visible]
		[Sort(3)]
		public string Email {
			get { return _Email; }
			set { _Email = value; }
		}

		/// <summary>
		/// The raw number has no Visible attribute; AuthenticationTypeName shows its readable form
		/// instead.
		/// </summary>
		[RootPropertyName("AuthenticationType")]
		public int AuthenticationType {
			get { return _AuthenticationType; }
			set { _AuthenticationType = value; }
		}

		[RootPropertyName("IsSuperuser")]
		[Visible]
		[Sort(4)]
		public bool IsSuperuser {
			get { return _IsSuperuser; }
			set { _IsSuperuser = value; }
		}

		/// <summary>
		/// Derived on each read by casting the stored int to SecurityEnums.AuthenticationTypes. If
		/// the int matches no member, ToString returns the number itself, for example "7". There is
		/// no setter and no RootPropertyName, so this maps to no entity member.
		/// </summary>
		[Sort(5)]
		[Visible]
		public string AuthenticationTypeName {
			get { return ((SecurityEnums.AuthenticationTypes)_AuthenticationType).ToString(); }
		}
	}
}
