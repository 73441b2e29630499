/*
 * Decides whether the logged-in user may perform an operation on a system object type, and throws
 * an exception when not. CheckPermission lets everything through when checking is disabled in
 * settings or the user is a superuser. Otherwise it requires the type to implement one of the
 * common system object interfaces, then scans the user's stored permissions for that type. Both
 * settings are read once, when the class is first used, so later changes to them are not seen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using log4net;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data.Core.DTO;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Security.Enum;
using SyvaRex.Server.Data.SystemData.DTO;
using SyvaRex.Server.Data.SystemData.Exceptions;

namespace SyvaRex.Server.Data.Security.Permissions
{
	public sealed class SecurityManager
	{
		private static readonly ILog _Log = LogManager.GetLogger(typeof(SecurityManager)); // Activar el logger para esta clase

		private static SecurityManager _Instance;
		private static readonly bool _CheckPermissions = NcServerApplication.Settings.Security.CheckPermissions;
		private static readonly bool _InheritsCreate = NcServerApplication.Settings.Security.InheritsCreate;

		private SecurityManager() { }

		/// <summary>
		/// Creates the instance on the first call and returns the same one afterwards;
		/// CheckPermission itself is static and needs no instance.
		/// </summary>
		public static SecurityManager GetInstance() {
			return _Instance ?? (_Instance = new SecurityManager());
		}

		public static void CheckPermission(Type systemObjectType, int operationType) {
			// The logged user is fetched and logged before the enabled check, so this lookup runs
			// even when checking is off.
			var user = AXServerFactory.GetInstance().CreateUserDao().GetLoggedUser();
			_Log.Debug("Checking " + operationType + " permission for user " + user.Username + " on " + systemObjectType.FullName + ".");

			// Built from the type and used both for the permission query and as the message of
			// every permission exception thrown below.
			var entityType = ReflectionManager.GetInstance().CreateClassPlusAssemblyName(systemObjectType);

			if (_CheckPermissions == false) {
				// El gestor de seguridad está desactivado, siempre retorna acceso
				return;
			}

			if (user.IsSuperuser) {
				// Es superusuario, siempre retorna acceso
				return;
			}

			// Reached only by non-superusers with checking on; a type outside the common
			// interfaces is rejected before any permission lookup.
			if (IsNotSystemObject(systemObjectType)) {
				throw new NotSystemObjectException(entityType);
			}

			var result = AXServerFactory.GetInstance().CreateSecurityDao().GetCurrentUserPermissionsOnObject(entityType);
			// Any permission with the requested operation grants access. With InheritsCreate set,
			// a CREATE permission grants every operation. Example: a user holding only CREATE who
			// asks for READ passes, while without InheritsCreate the same request ends in
			// ReadPermissionException.
			foreach (SystemPermissionsEntity permission in result) {
				if (permission.OperationType.Equals(operationType)) {
					return; // No excepción, hay permiso
				}
				if (_InheritsCreate && permission.OperationType.Equals(SecurityEnums.OperationTypes.CREATE)) {
					return;
				}
			}
			_Log.Debug("No permission: " + operationType + " for user " + user.Username + " on " + entityType + ".");
			// Each known operation maps to its own exception type; any other operation value ends
			// in UnknownPermissionException.
			if (operationType.Equals(SecurityEnums.OperationTypes.READ)) {
				throw new ReadPermissionException(entityType);
			}
			if (operationType.Equals(SecurityEnums.OperationTypes.WRITE)) {
				throw new WritePermissionException(entityType);
			}
			if (operationType.Equals(SecurityEnums.OperationTypes.CREATE)) {
				throw new CreatePermissionException(entityType);
			}
			if (operationType.Equals(SecurityEnums.OperationTypes.DELETE)) {
				throw new DeletePermissionException(entityType);
			}

			throw new UnknownPermissionException("Unknown permission: " + operationType);
		}

		/// <summary>
		/// Returns true unless at least one type from the common system object interface list is
		/// assignable from the given type. The loop checks every entry even after a match. An empty
		/// list makes every type count as not a system object.
		/// </summary>
		private static bool IsNotSystemObject(Type systemObjectType) {
			var isNotSystemObject = true;
			IList<Type> commonTypeSystemObject = SystemObjectsManager.GetInstance().GetCommonSystemObjectInterfaceList();

			foreach (Type type in commonTypeSystemObject) {
				if (type.IsAssignableFrom(systemObjectType)) {
					isNotSystemObject = false;
				}
			}

			return isNotSystemObject;
		}
	}
}
