/*
 * Checks the text the search criteria builder writes. Criteria joined by AllAreTrue are each
 * wrapped in parentheses and joined with "and", while a single criterion under AnyAreTrue is left
 * bare. Quoted literal text escapes apostrophes and backslashes with a backslash, and a date is
 * written as quoted round-trip text.
 */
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
		// A date is quoted text, as the service reads it.
		Assert.Equal("modifiedTime > '2024-03-01T10:00:00.0000000+00:00'", SearchBuilder.IsGreaterThan(SearchBuilder.ModifiedTime, SearchBuilder.LiteralValue(new DateTimeOffset(2024, 3, 1, 10, 0, 0, TimeSpan.Zero))).GetText());
	}
}
