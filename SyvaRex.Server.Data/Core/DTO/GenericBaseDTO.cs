/*
 * Serializable base for transfer objects, carrying one untyped Id that subclasses assign through
 * the property.
 */
using System;
using SyvaRex.NET.Common.Attributes;

namespace SyvaRex.Server.Data.Core.DTO
{
	[Serializable]
	public class GenericBaseDTO : IGenericBaseDTO
	{
		private object _Id;

		public virtual object Id {
			get { return _Id; }
			set { _Id = value; }
		}
	}
}
