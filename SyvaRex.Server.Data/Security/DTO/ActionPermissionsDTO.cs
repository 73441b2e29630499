/*
 * Permission row for an action-type system object. The base class identifies the object by id,
 * name and description. This class adds four flags saying whether the object is enabled and
 * visible in menus and in navigation. The flags are plain settable booleans with no rule linking
 * them, and the shorter constructor leaves all four false.
 */
using System;
using SyvaRex.NET.Common.Attributes;

namespace SyvaRex.Server.Data.Security.DTO
{
	[Serializable]
	public class ActionPermissionsDTO : BasePermissionsDTO
	{
		private bool _OperationTypeEnabledInMenu;
		private bool _OperationTypeVisibleInMenu;
		private bool _OperationTypeEnabledInNavigation;
		private bool _OperationTypeVisibleInNavigation;

		public ActionPermissionsDTO(object idSystemObject, string systemObjectName, string systemObjectDescription) : base(idSystemObject, systemObjectName, systemObjectDescription) { }

		/// <summary>
		/// Here the description comes last, but it is third in the other constructor. Name and
		/// description are both strings, so a swapped order still compiles and silently exchanges
		/// them.
		/// </summary>
		public ActionPermissionsDTO(object idSystemObject, string systemObjectName, bool operationTypeEnabledInMenu, bool operationTypeVisibleInMenu, bool operationTypeEnabledInNavigation, 
				bool operationTypeVisibleInNavigation, string systemObjectDescription) : base(idSystemObject, systemObjectName, systemObjectDescription) {
			_OperationTypeEnabledInMenu = operationTypeEnabledInMenu;
			_OperationTypeVisibleInMenu = operationTypeVisibleInMenu;
			_OperationTypeEnabledInNavigation = operationTypeEnabledInNavigation;
			_OperationTypeVisibleInNavigation = operationTypeVisibleInNavigation;
		}

		/// <summary>
		/// Each flag carries Visible, as do the base class's name and description, while
		/// IdSystemObject does not.
		/// </summary>
		[Visible]
		public bool OperationTypeEnabledInMenu {
			get { return _OperationTypeEnabledInMenu; }
			set { _OperationTypeEnabledInMenu = value; }
		}

		[Visible]
		public bool OperationTypeVisibleInMenu {
			get { return _OperationTypeVisibleInMenu; }
			set { _OperationTypeVisibleInMenu = value; }
		}

		[Visible]
		public bool OperationTypeEnabledInNavigation {
			get { return _OperationTypeEnabledInNavigation; }
			set { _OperationTypeEnabledInNavigation = value; }
		}

		[Visible]
		public bool OperationTypeVisibleInNavigation {
			get { return _OperationTypeVisibleInNavigation; }
			set { _OperationTypeVisibleInNavigation = value; }
		}
	}
}
