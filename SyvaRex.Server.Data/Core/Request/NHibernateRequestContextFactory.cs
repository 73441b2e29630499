using System;
using NHibernate;
using NHibernate.Cfg;

namespace SyvaRex.Server.Data.Core.Request
{
	/// <summary>
	/// Builds the session factory once, from the hibernate-configuration section of the
	/// application's config file (its mapping elements name the assemblies), and gives each thread
	/// its own request context.
	/// </summary>
	public class NHibernateRequestContextFactory : IRequestContextFactory
	{
		private static readonly Lazy<ISessionFactory> _SessionFactory = new Lazy<ISessionFactory>(() => new Configuration().Configure().BuildSessionFactory());

		[ThreadStatic]
		private static IRequestContext _RequestContext;

		public IRequestContext CreateRequestContext()
		{
			return _RequestContext ?? (_RequestContext = new NHibernateRequestContext(_SessionFactory.Value));
		}
	}
}
