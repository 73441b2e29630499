/*
 * Pairs a client session id with the logged-in user entity; deriving from MarshalByRefObject lets
 * it be passed by reference across remoting or app-domain boundaries.
 */
using System;
using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Server.Data.Core.ClientSession
{
    [Serializable]
    public class ClientSessionContext : MarshalByRefObject
    {
        private object _IdClientSession;
        private SystemUsersEntity _LoggedUser;

        public ClientSessionContext()
        {
        }

        public ClientSessionContext(object idClientSession, SystemUsersEntity user)
        {
            this._IdClientSession = idClientSession;
            this._LoggedUser = user;
        }

        public object IdClientSession
        {
            get { return _IdClientSession; }
            set { _IdClientSession = value; }
        }

        public object IdLoggedUser
        {
            // Reads the id through the user, so it throws NullReferenceException while no user is
            // set, as after the parameterless constructor.
            get { return _LoggedUser.Id; }
        }

        public SystemUsersEntity Loggeduser
        {
            get { return _LoggedUser; }
            set { _LoggedUser = value; }
        }
    }
}
