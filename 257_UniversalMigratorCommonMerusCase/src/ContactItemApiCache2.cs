/*
 * Merges the person and company contact items already held by two other caches into one dictionary
 * cache, without calling the API itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public class ContactItemApiCache2 : DictionaryApiCache<Int64, ContactItemJson>
{
	public required PersonItemApiCache Cache1 { protected get; init; }

	public required CompanyItemApiCache Cache2 { protected get; init; }

	/// <summary>
	/// SelectMany flattens the two sequences in array order, person items first, so an empty cache
	/// adds nothing.
	/// </summary>
	protected override IAsyncEnumerable<ContactItemJson> GetValuesAsync() =>
		new[]
		{
			Cache1.SafeValues,
			Cache2.SafeValues,
		}.SelectMany(x => x).ToAsyncEnumerable();
}
