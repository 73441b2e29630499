/*
 * Describes one user setting: its group, internal and friendly names, description and default
 * text. It also owns the set of stored values that belong to the setting. The values set is
 * created with the entity and exposed without a setter, so callers change its contents rather than
 * replace it.
 */
using System;
using System.Collections.Generic;
using Iesi.Collections;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
    using SyvaRex.NET.Common.Attributes;

    [Serializable]
    [PrimaryKeyTypeAttribute(typeof(Int32))]
    public class UserSettingsEntity : GenericBaseEntity
    {
        #region Members
		private UserSettingGroupsEntity _UserSettingGroup;

        private String _Name;
		
        private String _FriendlyName;
		
        private String _Description;
		
        /// <summary>
        /// Kept as text whatever type the setting's values have.
        /// </summary>
        private String _DefaultValue;
        
		#region Relation members
        /// <summary>
        /// An Iesi HashedSet keeps one of each element by its Equals and GetHashCode, so adding an
        /// equal value twice leaves one entry.
        /// </summary>
        private readonly ISet _UserSettingValuesSet = new HashedSet();

	    #endregion
        #endregion
        #region Constructors

        #endregion
        #region Public properties

    	public UserSettingGroupsEntity UserSettingGroup
    	{
    	    get { return _UserSettingGroup; }
    	    set {   _UserSettingGroup = value; }
    	}
        	
    	public String Name
    	{
    	    get { return _Name; }
    	    set {   _Name = value; }
    	}
        	
    	public String FriendlyName
    	{
    	    get { return _FriendlyName; }
    	    set {   _FriendlyName = value; }
    	}
        	
    	public String Description
    	{
    	    get { return _Description; }
    	    set {   _Description = value; }
    	}
        	
    	public String DefaultValue
    	{
    	    get { return _DefaultValue; }
    	    set {   _DefaultValue = value; }
    	}
        		#region Relation properties

        public ISet UserSettingValuesSet
        {
            get { return _UserSettingValuesSet; }
        }
        	
        #endregion

        #endregion

        #region Private methods

        #endregion
    }
}
