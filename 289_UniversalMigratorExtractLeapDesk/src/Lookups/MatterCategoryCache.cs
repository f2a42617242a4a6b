/*
 * Supplies matter categories keyed by numeric id, reading them from the cached resync package and
 * calling the API query only when the package gives none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterCategoryCache
	: AsyncDictionary<long, MatterCategory>
{
	public required ResyncPackageCache		Cache
		{ protected get; init; }

	public required MatterCategoryQuery		Query
		{ protected get; init; }

	/// <summary>
	/// The id arrives as text and is parsed to a long for the key.
	/// </summary>
	protected override long GetId(MatterCategory Input)
		=> Input.MatterCategoryId.Parse()
			.AsLong().GetValue();

	protected override async IAsyncEnumerable<MatterCategory> GetValuesAsync()
	{
		var Values = 
			(Cache.Data?.DeserializeMatterCategories()?.MatterCategories?.MatterCategory).EmptyIfNull()
				.ToList();

		// A missing package or a null anywhere in the chain leaves the list empty, which also
		// falls back to the query.
		if(Values.IsEmpty())
			Values = await Query.ToListAsync().DefaultAwait();

		foreach(var Value in Values)
			yield return Value;
	}
}
