/*
 * Supplies reporting groups as an async lookup, deserialized from the cached resync package data;
 * an absent cache payload or list yields an empty sequence.
 */
using System.Collections.Generic;
using System.Threading;

using static System.Runtime.InteropServices.JavaScript.JSType;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class ReportingGroupQuery
	: AsyncQuery<ReportingGroup>
{
	public required ResyncPackageCache Cache
		{ protected get; init; }

	protected override async IAsyncEnumerable<ReportingGroup> GetValuesAsync(CancellationToken Token)
	{
		var Types = Cache.Data?.DeserializeReportingGroups();

		// The list is materialized before iteration; any null level leaves Values null, and
		// EmptyIfNull below turns that into no results.
		var Values = Types?.ReportingGroups?.ReportingGroup
				.EmptyIfNull()
				.ToList();

		foreach (var Value in Values.EmptyIfNull())
			yield return Value;
	}
}
