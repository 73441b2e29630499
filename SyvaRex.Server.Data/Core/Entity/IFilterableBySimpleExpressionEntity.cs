using NHibernate.Criterion;

namespace SyvaRex.Server.Data.Core.Entity
{
	/// <summary>
	/// Entities that provide their own filter expression
	/// </summary>
	public interface IFilterableBySimpleExpressionEntity
	{
		/// <summary>
		/// Returns the expression used to filter this entity.
		/// </summary>
		SimpleExpression GetSimpleExpressionFilter();
	}
}
