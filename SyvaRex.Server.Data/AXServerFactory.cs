/*
 * Keeps one process-wide factory object and uses it to hand out DAOs and request contexts. The
 * factory object is built by reflection from the type named in the
 * DefaultApplicationProjectFactory app setting. Register must run before GetInstance, which
 * returns null until then. Each instance lazily builds a DAO factory and a request-context factory
 * from the DaoFactory and RequestContextFactory settings on first use, then reuses them. Every
 * Create method goes through those getters, unless a subclass overrides the virtual DAO methods.
 */
using SyvaRex.NET.Common.Core;
using System.Configuration;
using SyvaRex.NET.Common.Core.Reflection;
using SyvaRex.Server.Data.Core.Dao;
using SyvaRex.Server.Data.Core.Request;
using log4net;
using SyvaRex.NET.Common.Core.Localization;
using NHibernate.Util;

namespace SyvaRex.Server.Data
{
    /// <summary>
    /// Generic factory that initializes a concrete factory based on a selected type of application framework (Windows Forms, Web)
    /// </summary>
    public abstract class AXServerFactory
    {
        /// <summary>
        /// Null until Register runs; a later Register call replaces it with a fresh instance whose
        /// cached factories start empty.
        /// </summary>
        private static AXServerFactory _Instance;
        private IDaoFactory _DaoFactory;
        private IRequestContextFactory _RequestContextFactory;

        protected AXServerFactory()
        {
        }

        /// <summary>
        /// Singleton.
        /// </summary>
        /// <returns>Returns singleton instance.</returns>
        public static AXServerFactory GetInstance()
        {
            return _Instance;
        }

        /// <summary>
        /// Register concrete factory (reflection based) instance.
        /// </summary>
        public static void Register()
        {
            // The cast throws InvalidCastException if the configured type is not an
            // AXServerFactory subclass.
            _Instance = (AXServerFactory)ReflectionManager.GetInstance().InvokeObjectConstructor(ConfigurationManager.AppSettings.Get("DefaultApplicationProjectFactory"));
        }

        public IDaoFactory GetDaoFactory()
        {
            if (_DaoFactory == null)
            {
                // ClassForName turns the setting's type name into a Type before construction; the
                // result is kept, so the setting is read only once per instance.
                _DaoFactory = (IDaoFactory)ReflectionManager.GetInstance().InvokeObjectConstructor(ReflectHelper.ClassForName(ConfigurationManager.AppSettings.Get("DaoFactory")));
            }
            return _DaoFactory;
        }

        public virtual IEntityDao CreateEntityDao()
        {
            return this.GetDaoFactory().CreateEntityDao();
        }

        public virtual IUserDao CreateUserDao()
        {
            return this.GetDaoFactory().CreateUserDao();
        }

        public virtual ISecurityDao CreateSecurityDao()
        {
            return this.GetDaoFactory().CreateSecurityDao();
        }

        public virtual ISettingsDao CreateSettingsDao()
        {
            return this.GetDaoFactory().CreateSettingsDao();
        }

        public IRequestContextFactory GetRequestContextFactory()
        {
            if (_RequestContextFactory == null)
                _RequestContextFactory = (IRequestContextFactory)ReflectionManager.GetInstance().InvokeObjectConstructor(ReflectHelper.ClassForName(ConfigurationManager.AppSettings.Get("RequestContextFactory")));

            return _RequestContextFactory;
        }

        public IRequestContext CreateRequestContext()
        {
            return GetRequestContextFactory().CreateRequestContext();
        }
    }
}
