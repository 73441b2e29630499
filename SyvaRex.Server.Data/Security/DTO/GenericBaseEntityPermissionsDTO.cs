/*
 * Carries the permissions held on one system object. The id, name and description go to the base
 * class, and four flags say whether read, write, create and delete are allowed. Each flag is
 * exposed as a property marked Visible.
 */
using SyvaRex.NET.Common;
using SyvaRex.NET.Common.Attributes;

namespace SyvaRex.Server.Data.Security.DTO
{
	[System.Serializable]
	public class GenericBaseEntityPermissionsDTO : BasePermissionsDTO
	{

		#region Fields
		private bool _OperationTypeRead;
		private bool _OperationTypeWrite;
		private bool _OperationTypeCreate;
		private bool _OperationTypeDelete;

		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// Leaves all four operation flags false, the bool default, until they are set through the
		/// properties.
		/// </summary>
		public GenericBaseEntityPermissionsDTO(object idSystemObject, string systemObjectName, string systemObjectDescription)
			: base(idSystemObject, systemObjectName, systemObjectDescription)
		{

		}


		/// <summary>
		/// The four flags sit between the name and the description in the parameter list, in the
		/// order read, write, create, delete.
		/// </summary>
		public GenericBaseEntityPermissionsDTO(object idSystemObject, string systemObjectName, bool operationTypeRead, bool operationTypeWrite,
						   bool operationTypeCreate, bool operationTypeDelete, string systemObjectDescription)
			: base(idSystemObject, systemObjectName, systemObjectDescription)
		{
			_OperationTypeRead = operationTypeRead;
			_OperationTypeWrite = operationTypeWrite;
			_OperationTypeCreate = operationTypeCreate;
			_OperationTypeDelete = operationTypeDelete;
		}


		#endregion Constructors and Destructors
		#region Properties
		/// <summary>
		/// Each flag can also be changed after construction, so the DTO can be filled in step by
		/// step.
		/// </summary>
		[Visible]
		public bool OperationTypeRead
		{
			get { return _OperationTypeRead; }
			set { _OperationTypeRead = value; }
		}

		[Visible]
		public bool OperationTypeWrite
		{
			get { return _OperationTypeWrite; }
			set { _OperationTypeWrite = value; }
		}

		[Visible]
		public bool OperationTypeCreate
		{
			get { return _OperationTypeCreate; }
			set { _OperationTypeCreate = value; }
		}

		[Visible]
		public bool OperationTypeDelete
		{
			get { return _OperationTypeDelete; }
			set { _OperationTypeDelete = value; }
		}
		#endregion Properties



	}
}
