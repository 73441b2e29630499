using System;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.DTO;
using SyvaRex.Server.Data.Security.Entity;

namespace SyvaRex.Server.Data.Security.DTO
{
	/// <summary>
	/// DataTransferObject for SystemRoles
	/// </summary>
	[Serializable]
	[RootEntityType(typeof(SystemRolesEntity))]
	public class SystemRolesDTO : GenericBaseDTO
	{
		public SystemRolesDTO(object id, string name)
		{
			Id = id;
			_Name = name;
		}

		/// <summary>
		/// The RootPropertyName value "Name" matches SystemRolesEntity.NameProperty.
		/// </summary>
		private string _Name;

		/// <summary>
		/// Gets or sets the name
		/// </summary>
		[Visible]
		[RootPropertyName("Name")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value;}
		}
	}
}
