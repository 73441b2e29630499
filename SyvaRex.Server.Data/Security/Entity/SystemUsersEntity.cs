/*
 * Entity for an application user, holding login name, password, names, e-mail, authentication type
 * and superuser flag, plus sets for the user's role links and setting values. Equality comes from
 * GenericBaseEntity and rests on the Id. Ordering through CompareTo rests on Username alone, so
 * two users can sort as equal yet still be unequal. The string constants repeat the property names
 * for code that refers to properties by name.
 */
using System;
using Iesi.Collections;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.NET.Common.Attributes.Validation;
using SyvaRex.Server.Data.Core.Entity;
using FilterableFieldAttribute=SyvaRex.NET.Common.Attributes.FilterableFieldAttribute;
using VisibleAttribute=SyvaRex.NET.Common.Attributes.VisibleAttribute;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// Represents a user of your application. Can belong to one or more Roles <see cref="SystemRolesEntity"/>;
	/// can have one or more sessions <see cref="ClientSessionsEntity"/>, and lock object instances <see cref="SystemObjectLocksEntity"/>
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]
	[Default("Username")]
	public class SystemUsersEntity : GenericBaseEntity, IComparable
	{
		/// <summary>
		/// Each value must equal its property's name; renaming a property means changing its
		/// constant too.
		/// </summary>
		public const String FirstNameProperty = "FirstName";
		public const String LastNameProperty = "LastName";
		public const String UsernameProperty = "Username";
		public const String PasswordProperty = "Password";
		public const String EmailProperty = "Email";
		public const String IsSuperuserProperty = "IsSuperuser";

		public const string AuthenticationTypeProperty = "AuthenticationType";

		//Private variables for the properties
		private String _FirstName;
		private String _LastName;
		private String _Username;
		/// <summary>
		/// Starts as an empty string rather than null, so a new user has a non-null password until
		/// one is set.
		/// </summary>
		private String _Password = "";
		private String _Email;
		private bool _IsSuperuser = false;
		private int _AuthenticationType;

		/// <summary>
		/// Both sets are created empty with the entity and are readonly, so their contents change
		/// only through the returned ISet.
		/// </summary>
		private readonly ISet _SystemUsersInRolesSet = new HashedSet();
		private readonly ISet _UserSettingValuesSet = new HashedSet();

		public SystemUsersEntity() { } // Constructor required by Nhibernate

		[Required]
		[Visible]
		[FilterableField]
		[FieldLength(250)]
		public virtual string Username {
			get { return _Username; }
			set { _Username = value; }
		}

		/// <summary>
		/// Unlike the other user fields, Password has no Required, Visible or FilterableField
		/// attribute.
		/// </summary>
		public virtual string Password {
			get { return _Password; }
			set { _Password = value; }
		}

		[FilterableField]
		[Required]
		[Visible]
		[FieldLength(200)]
		public virtual string FirstName {
			get { return _FirstName; }
			set { _FirstName = value; }
		}

		[FilterableField]
		[Required]
		[Visible]
		[FieldLength(200)]
		public virtual string LastName {
			get { return _LastName; }
			set { _LastName = value; }
		}

		[Required]
		[Visible]
		[FilterableField]
		[FieldLength(200)]
		public virtual string Email {
			get { return _Email; }
			set { _Email = value; }
		}

		public virtual ISet SystemUsersInRolesSet {
			get { return _SystemUsersInRolesSet; }
		}

		public virtual ISet UserSettingValuesSet {
			get { return _UserSettingValuesSet; }
		}

		[Required]
		[Visible]
		public virtual bool IsSuperuser {
			get { return _IsSuperuser; }
			set { _IsSuperuser = value; }
		}

		public virtual int AuthenticationType {
			get { return _AuthenticationType; }
			set { _AuthenticationType = value; }
		}

		/// <summary>
		/// Returns null while Username is unset.
		/// </summary>
		public override string ToString() {
			return Username;
		}

		#region IComparable Members

		/// <summary>
		/// Orders by Username using String.CompareTo, which is culture-sensitive. Any object that
		/// is not a SystemUsersEntity, null included, compares as equal (0). This entity's Username
		/// must be non-null, or the call throws NullReferenceException. A null Username on the
		/// other side sorts before any string.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj is SystemUsersEntity) {
				var systemUser = (SystemUsersEntity) obj;
				return Username.CompareTo(systemUser.Username);
			}

			return 0;
		}

		#endregion
	}
}
