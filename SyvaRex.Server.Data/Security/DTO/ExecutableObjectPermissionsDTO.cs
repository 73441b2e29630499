/*
 * Carries the execute permission for a system object, adding one flag to the id, name and
 * description that it passes to BasePermissionsDTO.
 */
using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core;

namespace SyvaRex.Server.Data.Security.DTO
{
	/// <summary>
	/// DataTransferObject for getting the permissions to an IExecutableObject
	/// </summary>
	[Serializable]
	public class ExecutableObjectPermissionsDTO : BasePermissionsDTO
	{
		private bool _OperationTypeExecute;

		/// <summary>
		/// Leaves OperationTypeExecute at the bool default, false, so execute counts as not granted
		/// until it is set.
		/// </summary>
		public ExecutableObjectPermissionsDTO(object idSystemObject, string systemObjectName, string systemObjectDescription)
			: base(idSystemObject, systemObjectName, systemObjectDescription)
		{}

		/// <summary>
		/// Unlike the base constructor, this one takes the flag between the name and the
		/// description.
		/// </summary>
		public ExecutableObjectPermissionsDTO(object idSystemObject, string systemObjectName, bool operationTypeExecute, string systemObjectDescription)
			: base(idSystemObject, systemObjectName, systemObjectDescription)
		{
			_OperationTypeExecute = operationTypeExecute;
		}

		/// <summary>
		/// Gets or sets if OperationTypeExecute is granted
		/// </summary>
		[Visible]
		public bool OperationTypeExecute
		{
			get { return _OperationTypeExecute; }
			set { _OperationTypeExecute = value;}
		}
	}
}
