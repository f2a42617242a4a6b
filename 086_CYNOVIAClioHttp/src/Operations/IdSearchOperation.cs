/*
 * Builds ID-based search requests for one resource. Each ByIds overload turns the ids into an
 * enumerable, keeping null as null, and passes them to IdSearchRequest with a callback. The
 * callback maps a request object to GetPage.ByFilter for the chosen JSON type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations
{
	public class IdSearchOperation<TKey, TJson> where TJson : class
	{
		public UriConfiguration Uri { get; }
		protected GetPageOperation<TKey, TJson> GetPage { get; }

		public IdSearchOperation(UriConfiguration Uri, GetPageOperation<TKey, TJson> PageOperation)
		{
			this.Uri = Uri;
			this.GetPage = PageOperation;
		}

		public IdSearchRequest<TKey, TJson> ByIds(params TKey[]? Ids)
		{
			return ByIds<TJson>(Ids?.AsEnumerable());
		}

		public IdSearchRequest<TKey, T> ByIds<T>(params TKey[]? Ids) where T : class
		{
			return ByIds<T>(Ids?.AsEnumerable());
		}
		public IdSearchRequest<TKey, TJson> ByIds(IEnumerable<TKey>? Ids)
		{
			return ByIds<TJson>(Ids);
		}

		public IdSearchRequest<TKey, T> ByIds<T>(IEnumerable<TKey>? Ids)
			where T : class
		{
			// The lambda only defers the page query; IdSearchRequest supplies the filter object it
			// receives.
			return new IdSearchRequest<TKey, T>(Uri, Ids,
				(Request) => GetPage.ByFilter<T>(Request));
		}
	}
}
