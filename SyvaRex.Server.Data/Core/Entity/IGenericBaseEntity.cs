/*
 * Declares the contract for entities that expose a settable, untyped identifier value.
 */
namespace SyvaRex.Server.Data.Core.Entity
{
	public interface IGenericBaseEntity
	{
		object Id { get; set;}
	}
}
