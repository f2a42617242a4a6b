/*
 * Supplies billing categories as an async lookup by deserializing them from the cached resync
 * package data, yielding nothing when the cache holds no data or the list is absent.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.BillingCategoryList;

using static System.Runtime.InteropServices.JavaScript.JSType;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop;
using System.Reflection.Metadata;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class BillingCategoryQuery
	: AsyncQuery<BillingCategory>
{
	public required ResyncPackageCache Cache
		{ protected get; init; }

	protected override async IAsyncEnumerable<BillingCategory> GetValuesAsync(CancellationToken Token)
	{
		var Types = Cache.Data?.DeserializeBillingCategories();

		// A missing level anywhere in this chain leaves Values null, which the loop then treats as
		// empty.
		var Values = Types?.BillingCategories?.BillingCategory
				.EmptyIfNull()
				.ToList();

		foreach (var Value in Values.EmptyIfNull())
			yield return Value;
	}
}
