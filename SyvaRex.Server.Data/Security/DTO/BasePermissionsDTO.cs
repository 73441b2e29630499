/*
 * Carries the id, name and description of a system object for permission listings. All three
 * properties are marked ReadOnlyObject, and only name and description are marked Visible.
 */
using System;
using SyvaRex.NET.Common.Attributes;

namespace SyvaRex.Server.Data.Security.DTO
{
	[Serializable]
	public class BasePermissionsDTO
	{
		/// <summary>
		/// This string must match the SystemObjectDescription property's name, so renaming the
		/// property means changing the constant too.
		/// </summary>
		public const string SystemObjectDescriptionProperty = "SystemObjectDescription";

		private object _IdSystemObject;
		private string _SystemObjectName;
		private string _SystemObjectDescription;

		public BasePermissionsDTO(object idSystemObject, string systemObjectName, string systemObjectDescription) {
			_IdSystemObject = idSystemObject;
			_SystemObjectName = systemObjectName;
			_SystemObjectDescription = systemObjectDescription;
		}

		[ReadOnlyObject]
		public object IdSystemObject {
			get { return _IdSystemObject; }
			set { _IdSystemObject = value; }
		}

		[Visible]
		[ReadOnlyObject]
		public string SystemObjectName {
			get { return _SystemObjectName; }
			set { _SystemObjectName = value; }
		}

		[ReadOnlyObject]
		[Visible]
		public string SystemObjectDescription {
			get { return _SystemObjectDescription; }
			set { _SystemObjectDescription = value; }
		}
	}
}
