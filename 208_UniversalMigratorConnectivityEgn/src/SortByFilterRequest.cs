/*
 * Emits its string value under the sortBy query parameter.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record SortByFilterRequest
	: ValueFilterRequest<string>
{
	protected override string GetName(string Value)
	{
		return "sortBy";
	}
}
