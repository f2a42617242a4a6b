/*
 * Checks that And keeps its filters in the order given, dropping null filters and blank or
 * repeated ids, and that endpoint fragments fall back to type names.
 */
using UniversalMigrator.Connectivity.CasePeer;

namespace UniversalMigrator.Tests.ConnectivityCasePeer;

public class ArgRequestsTests
{
	[Fact]
	public void And_SendsEachFilterInOrder_WithoutNullsOrBlankAndRepeatedIds()
	{
		var Args = ArgRequests.And(ArgRequests.SortBy_Id(), null, ArgRequests.CaseId_In("7", "", "7", "9")).GetArgs();

		// The "" and the second "7" drop out, leaving "7,9".
		Assert.Equal([("sort_by", "id"), ("case_id__in", "7,9")], Args);
		Assert.Empty(ArgRequests.None.GetArgs());
	}

	[Fact]
	public void EndpointFragments_FallBackToTheTypeName()
	{
		Assert.Equal("Case.CaseJson.json", EndpointFragments<CaseJson>.Value);
		Assert.Equal("String.json", EndpointFragments.ForType(typeof(string)));
	}
}
