using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Tests.ConnectivityGoogle;

public class SearchBuilderTests
{
	[Fact]
	public void GetText_GroupsTheCriteriaAndEscapesQuotedText()
	{
		var Criteria = SearchBuilder.AllAreTrue(
			SearchBuilder.IsEqualTo(SearchBuilder.Name, SearchBuilder.LiteralValue(@"it's a\b")),
			SearchBuilder.IsNot(SearchBuilder.IsEqualTo(SearchBuilder.Trashed, SearchBuilder.True)));

		Assert.Equal(@"(name = 'it\'s a\\b') and (not (trashed = true))", Criteria.GetText());
		Assert.Equal("trashed = true", SearchBuilder.AnyAreTrue(SearchBuilder.IsEqualTo(SearchBuilder.Trashed, SearchBuilder.True)).GetText());
	}
}
