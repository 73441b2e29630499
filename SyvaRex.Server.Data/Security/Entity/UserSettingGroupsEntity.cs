/*
 * Entity for a named group of user settings, holding a name, a friendly name, a description and
 * the set of settings in the group. The set is created empty and is readonly, so settings are
 * added or removed through the returned ISet. Unlike the other properties, that ISet property is
 * not virtual.
 */
using System;
using Iesi.Collections;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// Defines user setting groups.
	/// <seealso cref="UserSettingsEntity"/>
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]
	public class UserSettingGroupsEntity : GenericBaseEntity
	{
		#region Properties variables

		private string _Name;
		private string _FriendlyName;
		private string _Description;

		#endregion 

		private readonly ISet _UserSettingsSet = new HashedSet();
		
		public UserSettingGroupsEntity() { } // Constructor required by Nhibernate

		public virtual string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		public virtual string FriendlyName {
			get { return _FriendlyName; }
			set { _FriendlyName = value; }
		}

		public virtual string Description {
			get { return _Description; }
			set { _Description = value; }
		}

		public ISet UserSettingsSet {
			get { return _UserSettingsSet; }
		}
	}
}
