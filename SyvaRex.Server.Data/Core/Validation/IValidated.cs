using NHibernate;
using SyvaRex.NET.Common.Attributes.Validation;

namespace SyvaRex.Server.Data.Core.Validation
{
	/// <summary>
	/// Implementers receive the open NHibernate session and a Notification to report into.
	/// </summary>
	public interface IValidated
	{
		/// <summary>
		/// validates this object and perform validations
		/// </summary>
		void Validate(ISession session, Notification notification);
	}
}
