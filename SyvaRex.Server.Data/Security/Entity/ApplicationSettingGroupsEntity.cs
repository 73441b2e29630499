/*
 * Entity for a named group of application settings, holding a name, a friendly name, a description
 * and the set of settings in the group. The set is created empty with the object and cannot be
 * replaced, only filled or emptied through the returned ISet.
 */
using System;
using Iesi.Collections;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
	/// <summary>
	/// Defines application setting groups.
	/// <seealso cref="ApplicationSettingsEntity"/>
	/// </summary>
	[Serializable]
	[PrimaryKeyType(typeof(int))]
	public class ApplicationSettingGroupsEntity : GenericBaseEntity
	{
		//Private variables for the properties

		private string _Name;
		private string _FriendlyName;
		private string _Description;

		private readonly ISet _ApplicationSettingsSet = new HashedSet();
		
		public ApplicationSettingGroupsEntity() { } // Constructor required by Nhibernate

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

		/// <summary>
		/// Unlike the other properties, this one is not virtual.
		/// </summary>
		public ISet ApplicationSettingsSet {
			get { return _ApplicationSettingsSet; }
		}
	}
}
