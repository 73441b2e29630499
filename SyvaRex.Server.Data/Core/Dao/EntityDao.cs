/*
 * Data access for entities and search DTOs, all through the NHibernate session that the Session
 * property fetches from the factory's request context on each use. The plain load, save, update
 * and delete methods hand the entity straight to that session and neither flush nor commit. Both
 * search methods build a DtoQuery on the DTO's root entity, add one junction of per-property
 * restrictions whose paths come from DtoQuery.PathOf, and let Result run the query and turn each
 * projected row into a DTO through its constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using SyvaRex.NET.Common.Attributes;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Core.SearchFilter;
using SyvaRex.Server.Data.Security.Entity;
using SyvaRex.Server.Data.Settings;

namespace SyvaRex.Server.Data.Core.Dao
{
	/// <summary>
	/// IEntityDao on the session of the current request context. Writes are committed by the
	/// caller's request context (transaction or flush).
	/// </summary>
	public class EntityDao : IEntityDao
	{
		protected static ISession Session
		{
			get { return AXServerFactory.GetInstance().CreateRequestContext().CurrentSession; }
		}

		/// <summary>
		/// The id is converted to the entity's [PrimaryKeyType] first; null when there is no such row.
		/// </summary>
		public object Load(Type persistentClass, object id)
		{
			PrimaryKeyTypeAttribute keyType = (PrimaryKeyTypeAttribute)Attribute.GetCustomAttribute(persistentClass, typeof(PrimaryKeyTypeAttribute));
			// Example: an id passed as the string "42" to an entity whose [PrimaryKeyType] is
			// Int32 becomes 42 before Session.Get.
			return Session.Get(persistentClass, keyType == null ? id : Convert.ChangeType(id, keyType.Value));
		}

		public void SaveOrUpdate(object entity)
		{
			Session.SaveOrUpdate(entity);
		}

		public void Save(object entity)
		{
			Session.Save(entity);
		}

		public IGenericBaseEntity Save(IGenericBaseEntity entity)
		{
			Session.Save(entity);
			return entity;
		}

		public void Update(IGenericBaseEntity entity)
		{
			Session.Update(entity);
		}

		public IList LoadEntityList(Type persistentClass, bool clearSession)
		{
			// Clear detaches every entity the session holds, so the list is read anew, and pending
			// changes on those entities are dropped.
			if (clearSession)
				Session.Clear();
			return Session.CreateCriteria(persistentClass).List();
		}

		public IList LoadEntityList(Type persistentClass)
		{
			return LoadEntityList(persistentClass, false);
		}

		public IList LoadEntityListWithCriteria(Type persistentClass, ICriterion criteria)
		{
			return Session.CreateCriteria(persistentClass).Add(criteria).List();
		}

		public IList LoadEntityListWithCriteria(Type persistentClass, IList criteria)
		{
			ICriteria query = Session.CreateCriteria(persistentClass);
			// Criteria added one after another to the same query are all required, that is, joined
			// by AND.
			foreach (ICriterion criterion in criteria)
				query.Add(criterion);
			return query.List();
		}

		public void Delete(IGenericBaseEntity entity)
		{
			Session.Delete(entity);
		}

		public void DeleteById(Type persistentClass, object entityId)
		{
			Session.Delete(Load(persistentClass, entityId));
		}

		public void SaveOrUpdateEntities(IList entityList)
		{
			// Each entity goes through SaveOrUpdate on its own.
			foreach (object entity in entityList)
				SaveOrUpdate(entity);
		}

		/// <summary>
		/// An empty search string selects all rows; otherwise each listed property matches the text,
		/// ignoring case, at its start or anywhere, and the conditions are joined by the operator.
		/// </summary>
		public FilterSearchResult LoadDataTransferObjectsResult(Type dtoClass, SearchContext searchContext)
		{
			DtoQuery query = new DtoQuery(dtoClass);
			if (!string.IsNullOrEmpty(searchContext.SearchString))
			{
				// Example: "smi" matches "Smith" with AtStart, and also "Osmium" with any other
				// location.
				MatchMode matchMode = searchContext.SearchStringLocation == SearchStringLocation.AtStart ? MatchMode.Start : MatchMode.Anywhere;
				Junction junction = NewJunction(searchContext.SearchOperator);
				foreach (PropertyInfo property in searchContext.Properties)
					junction.Add(Restrictions.InsensitiveLike(query.PathOf(property), searchContext.SearchString, matchMode));
				query.Criteria.Add(junction);
			}
			return query.Result();
		}

		/// <summary>
		/// Each property matches any of its values, and the properties are joined by the operator.
		/// </summary>
		public FilterSearchResult LoadDataTransferObjectsResult(Type dtoClass, AdvancedSearchContext searchContext)
		{
			DtoQuery query = new DtoQuery(dtoClass);
			Junction junction = NewJunction(searchContext.SearchOperator);
			foreach (KeyValuePair<PropertyInfo, object[]> propertyValues in searchContext.PropertiesToSearchValuesMap)
				junction.Add(Restrictions.In(query.PathOf(propertyValues.Key), propertyValues.Value));
			query.Criteria.Add(junction);
			return query.Result();
		}

		private static Junction NewJunction(SearchOperator searchOperator)
		{
			// And gives a conjunction; any other operator gives a disjunction.
			return searchOperator == SearchOperator.And ? (Junction)Restrictions.Conjunction() : Restrictions.Disjunction();
		}

		/// <summary>
		/// Criteria on the DTO's [RootEntityType] that project the id and the DTO's
		/// [RootPropertyName] properties, through the related entity's [ManyToOneProperty].
		/// </summary>
		private class DtoQuery
		{
			private readonly Type _DtoClass;
			private readonly ICriteria _Criteria;
			/// <summary>
			/// Aliases already created on the criteria, so that each related entity is joined only
			/// once however many properties read it.
			/// </summary>
			private readonly List<string> _Aliases = new List<string>();
			/// <summary>
			/// Column names in projection order: "id" first, matching the id projection, then one
			/// name per projected property; Result pairs constructor parameters with these.
			/// </summary>
			private readonly List<string> _ColumnNames = new List<string> { "id" };

			public DtoQuery(Type dtoClass)
			{
				_DtoClass = dtoClass;
				// The DTO must carry [RootEntityType], because the attribute found here is used
				// without a null check.
				Type rootEntity = ((RootEntityTypeAttribute)Attribute.GetCustomAttribute(dtoClass, typeof(RootEntityTypeAttribute))).Value;
				_Criteria = Session.CreateCriteria(rootEntity);
				ProjectionList projections = Projections.ProjectionList().Add(Projections.Id());
				List<KeyValuePair<int, string>> sorts = new List<KeyValuePair<int, string>>();
				foreach (PropertyInfo property in dtoClass.GetProperties())
				{
					// Only properties that carry [RootPropertyName] are projected and may be
					// sorted.
					if (Attribute.GetCustomAttribute(property, typeof(RootPropertyNameAttribute)) == null)
						continue;
					string path = PathOf(property);
					projections.Add(Projections.Property(path));
					_ColumnNames.Add(property.Name);
					SortAttribute sort = (SortAttribute)Attribute.GetCustomAttribute(property, typeof(SortAttribute));
					if (sort != null)
						sorts.Add(new KeyValuePair<int, string>(sort.Value, path));
				}
				_Criteria.SetProjection(projections);
				// OrderBy keeps properties with equal Sort values in property order; for example
				// Sort(1) on Code and Sort(2) on Name order by Code, then Name.
				foreach (KeyValuePair<int, string> sort in sorts.OrderBy(s => s.Key))
					_Criteria.AddOrder(Order.Asc(sort.Value));
			}

			public ICriteria Criteria
			{
				get { return _Criteria; }
			}

			/// <summary>
			/// The root entity's property that the DTO property reads, joining a related entity once.
			/// </summary>
			public string PathOf(PropertyInfo property)
			{
				RootPropertyNameAttribute rootProperty = (RootPropertyNameAttribute)Attribute.GetCustomAttribute(property, typeof(RootPropertyNameAttribute));
				// A property without [RootPropertyName] uses its own name as the root entity's
				// property.
				string path = rootProperty == null ? property.Name : rootProperty.Value;
				ManyToOnePropertyAttribute manyToOne = (ManyToOnePropertyAttribute)Attribute.GetCustomAttribute(property, typeof(ManyToOnePropertyAttribute));
				if (manyToOne == null)
					return path;
				string alias = "_" + path;
				if (!_Aliases.Contains(alias))
				{
					// A left outer join keeps root rows that have no related entity; their
					// projected value comes back as null.
					_Criteria.CreateAlias(path, alias, JoinType.LeftOuterJoin);
					_Aliases.Add(alias);
				}
				// Example: [RootPropertyName("Customer")] with [ManyToOneProperty("Name")] joins
				// alias "_Customer" and reads "_Customer.Name".
				return alias + "." + manyToOne.Value;
			}

			/// <summary>
			/// At most the logged user's DefaultMaxNumberOfRecordsToShowInGrid rows; with no logged
			/// user there is no cap.
			/// </summary>
			public FilterSearchResult Result()
			{
				int max = MaxNumberOfRecords();
				if (max > 0)
					_Criteria.SetMaxResults(max + 1);
				IList rows = _Criteria.List();
				bool tooManyResults = max > 0 && rows.Count > max;
				// The DTO's first public constructor builds every result.
				ConstructorInfo constructor = _DtoClass.GetConstructors()[0];
				ParameterInfo[] parameters = constructor.GetParameters();
				IList results = new ArrayList();
				for (int row = 0; row < rows.Count && (max <= 0 || row < max); row++)
				{
					object[] values = (object[])rows[row];
					object[] arguments = new object[parameters.Length];
					for (int i = 0; i < parameters.Length; i++)
					{
						string name = parameters[i].Name;
						// Names match ignoring case, so parameter "name" takes column "Name"; a
						// parameter with no matching column gets null.
						int column = _ColumnNames.FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
						object value = column < 0 ? null : values[column];
						// A null reaching a value-type parameter becomes its default, such as 0 or
						// false, since null cannot be passed there.
						arguments[i] = value ?? (parameters[i].ParameterType.IsValueType ? Activator.CreateInstance(parameters[i].ParameterType) : null);
					}
					results.Add(constructor.Invoke(arguments));
				}
				return new FilterSearchResult(results, tooManyResults);
			}

			private static int MaxNumberOfRecords()
			{
				SystemUsersEntity user = AXServerFactory.GetInstance().CreateUserDao().GetLoggedUser();
				// A result of 0, as here, or any value below 1 from the settings, means no cap in
				// Result.
				if (user == null)
					return 0;
				UserSettings settings = (UserSettings)AXServerFactory.GetInstance().CreateSettingsDao().GetUserSettings(typeof(UserSettings), user.Id);
				return settings.DefaultMaxNumberOfRecordsToShowInGrid;
			}
		}
	}
}
