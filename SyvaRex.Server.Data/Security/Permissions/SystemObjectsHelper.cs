using System;
using System.Reflection;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Security.Enum;

namespace SyvaRex.Server.Data.Security.Permissions
{
	/// <summary>
	/// Helper class of SystemObjects
	/// </summary>
	public class SystemObjectsHelper
	{
		public const int SYSTEM_OBJECT_TYPE_ENTITY = (int)SecurityEnums.SystemObjectTypes.IGenericBaseEntity;
		public const int SYSTEM_OBJECT_TYPE_EXECUTABLE_OBJECT = (int)SecurityEnums.SystemObjectTypes.IExecutableObject;
		/// <summary>
		/// Filter value that no system object type has, so a listing by it keeps every type.
		/// </summary>
		public const int SYSTEM_OBJECT_TYPE_ALL = -1;

		/// <summary>
		/// Return the SystemObjectType based on the type parameter
		/// </summary>
		public static SecurityEnums.SystemObjectTypes GetSystemObjectType(Type type)
		{
			TypeFilter simpleFilter = ReflectionManager.GetInstance().SimpleTypeFilter;

			// IGenericBaseEntity is tested first, so a type implementing both interfaces is
			// reported as IGenericBaseEntity.
			Type[] interfaces = type.FindInterfaces(simpleFilter , typeof(IGenericBaseEntity).FullName);

			if(interfaces.Length>0)
			{
				return SecurityEnums.SystemObjectTypes.IGenericBaseEntity;
			}

			interfaces = type.FindInterfaces(simpleFilter , typeof(IExecutableObject).FullName);

			if(interfaces.Length>0)
			{
				return SecurityEnums.SystemObjectTypes.IExecutableObject;
			}

			// This is reached when the type implements neither interface.
			return SecurityEnums.SystemObjectTypes.Unknown;
		}
	}
}
