/*
 * Serializable pair of a session id and a string labelled as its encrypted form, set together
 * through the only constructor; nothing here derives one from the other, so keeping them matched
 * is up to the caller.
 */
using System;

namespace SyvaRex.Server.Data.Security.DTO
{
    [Serializable]
    public class SessionDTO
    {
        private object _IdSession;
        private String _EncryptedIdSession;

        public SessionDTO(object idSession, String encryptedIdSession)
        {
            _IdSession = idSession;
            _EncryptedIdSession = encryptedIdSession;
        }

        public object IdSession
        {
            get
            {
                return _IdSession;
            }
            set
            {
                _IdSession = value;
            }
        }

        public string EncryptedIdSession
        {
            get
            {
                return _EncryptedIdSession;
            }
            set
            {
                _EncryptedIdSession = value;
            }
        }
    }
}
