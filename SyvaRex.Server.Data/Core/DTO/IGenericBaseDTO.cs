/*
 * Declares the contract for transfer objects that expose a settable, untyped identifier.
 */
namespace SyvaRex.Server.Data.Core.DTO
{
	public interface IGenericBaseDTO
	{
		object Id { get; set;}
	}
}
