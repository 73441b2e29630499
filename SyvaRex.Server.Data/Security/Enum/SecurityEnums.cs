/*
 * Groups the security enumerations and integer codes used for authentication, permission checks,
 * system object kinds and locking.
 */
using System;
using SyvaRex.NET.Common.Core.Localization;
using SyvaRex.NET.Common.Attributes;

namespace SyvaRex.Server.Data.Security.Enum
{
    public class SecurityEnums
    {
        public enum AuthenticationTypes
        {
            Application = 0,
            Windows
        }

        /// <summary>
        /// Member order sets the values 0 to 8, which OperationTypes copies, so inserting or
        /// reordering members changes what each code means.
        /// </summary>
        public enum SystemOperations
        {
            Read,
            Write,
            Create,
            Delete,
            Execute,
            VisibleInMenu,
            EnabledInMenu,
            VisibleInNavigation,
            EnabledInNavigation
        }

        /// <summary>
        /// Operation codes of the permission checks: the SystemOperations values as ints.
        /// </summary>
        public class OperationTypes
        {
            /// <summary>
            /// READ to DELETE are 0 to 3; Execute and the menu and navigation operations have no
            /// constant here.
            /// </summary>
            public const int READ = (int)SystemOperations.Read;
            public const int WRITE = (int)SystemOperations.Write;
            public const int CREATE = (int)SystemOperations.Create;
            public const int DELETE = (int)SystemOperations.Delete;
        }

        public enum SystemObjectTypes
        {
            IGenericBaseEntity,
            IExecutableObject,
            IAction,
            IWebAction,
            /// <summary>
            /// Values 4 to 98 have no member and print as numbers.
            /// </summary>
            Unknown = 99
        }

        public enum SystemLockTypes
        {
            None,
            Optimistic,
            Pessimistic
        }
    }
}
