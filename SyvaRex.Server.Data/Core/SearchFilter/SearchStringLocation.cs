/*
 * Selects where a search string must match: at the start, or anywhere.
 */
namespace SyvaRex.Server.Data.Core.SearchFilter
{
	public enum SearchStringLocation
	{
		AtStart,
		AnyWhere,
	}
}
