/*
 * Builds filter-based index searches from two operations. A bulk search returns only ID references
 * that match a filter, and an ID search loads full records for given IDs. Each request carries
 * both as delegates.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations
{
	public class IndexSearchOperation<TKey, TJson>
		where TJson : class
	{
		protected BulkSearchOperation<TKey, TJson> BulkSearch { get; private set; }
		protected IdSearchOperation<TKey, TJson> IdSearch { get; private set; }

		public IndexSearchOperation(BulkSearchOperation<TKey, TJson> BulkSearch, IdSearchOperation<TKey, TJson> IdSearch)
		{
			this.BulkSearch = BulkSearch;
			this.IdSearch = IdSearch;
		}

		/// <summary>
		/// This overload yields full records of the operation's own JSON type.
		/// </summary>
		public IndexSearchRequestByFilter<TKey, TJson> ByFilter(Object Filter = null, ImmutableHashSet<TKey> IdsToIgnore = null)
			=> ByFilter<TJson>(Filter, IdsToIgnore);

		/// <summary>
		/// The bulk side always asks for IdReferenceJson, so only the ID search decides the record
		/// type T.
		/// </summary>
		public IndexSearchRequestByFilter<TKey, T> ByFilter<T>(Object Filter = null, ImmutableHashSet<TKey> IdsToIgnore = null)
			where T : class => new(Filter,
			                       IdsToIgnore,
			                       (Object Request) => BulkSearch.ByFilter<IdReferenceJson<TKey>>(Request),
			                       (IEnumerable<TKey> Ids) => IdSearch.ByIds<T>(Ids));
	}
}
