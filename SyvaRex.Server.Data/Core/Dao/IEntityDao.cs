using System;
using System.Collections;
using SyvaRex.Server.Data.Core.Entity;
using SyvaRex.Server.Data.Core.SearchFilter;
using NHibernate.Criterion;

namespace SyvaRex.Server.Data.Core.Dao
{
	///<summary>
	/// provides methods for handling entities
	///</summary>
	public interface IEntityDao 
	{
		///<summary>
		/// returns an IGenericBaseEntity that has the PRIMARY KEY defined on "id" parameter
		///</summary>
		object Load(Type persistentClass, object id);

		///<summary>
		/// saves a IGenericBaseEntity or updates, depending on its state
		///</summary>
		void SaveOrUpdate(object entity);

		///<summary>
		/// Inserts a IGenericBaseEntity in persistence layer
		///</summary>
		void Save(object entity);

		///<summary>
		/// Inserts a IGenericBaseEntity in persistence layer
		///</summary>
		///<param name="entity">entity to be saved</param>
		/// <returns>generic entity that has been saved</returns>
		IGenericBaseEntity Save(IGenericBaseEntity entity);

		///<summary>
		/// Update a IGenericBaseEntity in persistence layer
		///</summary>
		///<param name="entity">entity to be updated</param>
		void Update(IGenericBaseEntity entity);

		///<summary>
		/// returns a IList of IGenericBaseEntity defined by "persistentClass" parameter
		///</summary>
		IList LoadEntityList(Type persistentClass, bool clearSession);

		///<summary>
		/// returns a IList of IGenericBaseEntity defined by "persistentClass" parameter
		///</summary>
		/// <returns>Returns an <see cref="T:IList"/></returns>
		IList LoadEntityList(Type persistentClass);

		///<summary>
		/// returns a IList of IGenericBaseEntity defined by "persistentClass" parameter
		///</summary>
		IList LoadEntityListWithCriteria(Type persistentClass, ICriterion criteria);

		///<summary>
		/// returns a IList of IGenericBaseEntity defined by "persistentClass" parameter
		///</summary>
		IList LoadEntityListWithCriteria(Type persistentClass, IList criteria);

		/// <summary>
		/// Deletes a IGenericBaseEntity from the persistence layer.
		/// </summary>
		///<param name="entity">entity to be deleted.</param>
		void Delete(IGenericBaseEntity entity);

		/// <summary>
		/// Deletes a IGenericBaseEntity from the persistence layer, according to its type and id.
		/// </summary>
		/// <param name="persistentClass">entity class.</param>
		/// <param name="entityId">id of the entity to be deleted.</param>
		void DeleteById(Type persistentClass, object entityId);

		/// <summary>
		/// Performs SaveOrUpdate for every IGenericBaseEntity object in the List parameter.
		/// </summary>
		/// <param name="entityList">entities to be persisted.</param>
		void SaveOrUpdateEntities(IList entityList);

		/// <summary>
		/// Creates an FilterSearchResult in which the rows are of a given IDataTransferObject type.
		/// </summary>
		/// <param name="dtoClass">Type of the target DataTransferObject.</param>
		/// <param name="searchContext">Filtering criteria</param>
		/// <returns>The FilterSearchResult with the search results.</returns>
		FilterSearchResult LoadDataTransferObjectsResult(Type dtoClass, SearchContext searchContext);

		/// <summary>
		/// Creates an FilterSearchResult in which the rows are of a given IDataTransferObject type.
		/// </summary>
		/// <param name="dtoClass">Type of the target DataTransferObject.</param>
		/// <param name="searchContext">Filtering criteria</param>
		/// <returns>The FilterSearchResult with the search results.</returns>
		FilterSearchResult LoadDataTransferObjectsResult(Type dtoClass, AdvancedSearchContext searchContext);
	}
}
