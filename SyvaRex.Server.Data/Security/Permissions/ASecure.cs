/*
 * Base class for service processors that collect permission checks before doing their work.
 * Subclasses call the Add...PermissionToCheck helpers, and each call appends a type and operation
 * pair to PermissionDataList. CheckPermission then walks that list in the order it was filled and
 * passes each pair to SecurityManager.CheckPermission. Process holds the use case's own logic.
 */
using System;
using System.Collections;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Request;
using SyvaRex.Server.Data.Security.Enum;
using SyvaRex.Server.Data.SystemData.DTO;

namespace SyvaRex.Server.Data.Security.Permissions {
	public abstract class ASecure : IServiceProcessor {

		private IList _CheckPermissionDataList = new ArrayList();
		protected void AddReadPermissionToCheck(Type type) {
			PermissionDataList.Add(CreateCheckPermission(type, SecurityEnums.OperationTypes.READ));
		}

		protected void AddWritePermissionToCheck(Type type) {
			PermissionDataList.Add(CreateCheckPermission(type, SecurityEnums.OperationTypes.WRITE));
		}

		protected void AddCreatePermissionToCheck(Type type) {
			PermissionDataList.Add(CreateCheckPermission(type, SecurityEnums.OperationTypes.CREATE));
		}

		protected void AddDeletePermissionToCheck(Type type) {
			PermissionDataList.Add(CreateCheckPermission(type, SecurityEnums.OperationTypes.DELETE));
		}

		protected void AddCorrespondingEntityReadPermissionToCheck(Type type) {
            // Checks read access on the root entity named by the type's RootEntityTypeAttribute,
            // not on the type itself. A type without that attribute gives a null cast result, and
            // reading .Value then throws NullReferenceException.
            Type rootEntityType = ((RootEntityTypeAttribute)Attribute.GetCustomAttribute(type, typeof(RootEntityTypeAttribute))).Value;
			PermissionDataList.Add(CreateCheckPermission(rootEntityType, SecurityEnums.OperationTypes.READ));
		}
        
		protected static CheckPermissionDTO CreateCheckPermission(Type type, int operationType) {
            return new CheckPermissionDTO(type, operationType);
		}

		public IList PermissionDataList {
			get { return _CheckPermissionDataList; }
			set { _CheckPermissionDataList = value; }
		}

		/// <summary>
		/// Checks run in the order they were added. An empty list performs no check at all.
		/// </summary>
		public void CheckPermission() {
			foreach (CheckPermissionDTO checkPermissionDTO in PermissionDataList) {
				SecurityManager.CheckPermission(checkPermissionDTO.SystemObjectType, checkPermissionDTO.OperationType);
			}
		}

		/// <summary>
		/// This method implements the logic to be executed for the current use case.
		/// </summary>
		public abstract void Process();
	}
}
