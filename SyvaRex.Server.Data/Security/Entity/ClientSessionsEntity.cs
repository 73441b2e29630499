/*
 * Serializable session entity with an Int32 primary key that, beyond what GenericBaseEntity
 * supplies, only links to the SystemUsersEntity owning it.
 */
using System;
using SyvaRex.Server.Data.Core.Entity;

namespace SyvaRex.Server.Data.Security.Entity
{
    using SyvaRex.NET.Common.Attributes;

    [Serializable]
    [PrimaryKeyTypeAttribute(typeof(Int32))]
    public class ClientSessionsEntity : GenericBaseEntity
    {
        #region Members

        #region Relation members

	    private SystemUsersEntity _User;
	    #endregion
        #endregion
        #region Constructors

        #endregion
        #region Public properties

  

        #region Relation properties

        /// <summary>
        /// Virtual, so a subclass can wrap access to the user.
        /// </summary>
        public virtual SystemUsersEntity User
        {
            get { return _User; }
            set {   _User = value; }
        }
        	
        #endregion

        #endregion

        #region Private methods

        #endregion
    }
}
