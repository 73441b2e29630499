/*
 * Immutable pair of a system object type and an operation code, the same two inputs
 * SecurityManager.CheckPermission takes. The constructor always overwrites the -1 initializer.
 */
using System;
using SyvaRex.Server.Data.Core.DTO;

namespace SyvaRex.Server.Data.SystemData.DTO
{
	public class CheckPermissionDTO
	{
		private readonly Type _SystemObjectType;
		private readonly int _OperationType = -1;

		public CheckPermissionDTO(Type systemObjectType, int operationType)
		{
			_SystemObjectType = systemObjectType;
			_OperationType = operationType;
		}

		public Type SystemObjectType {
			get { return _SystemObjectType; }
		}

		public int OperationType {
			get { return _OperationType; }
		}
	}
}
