/*
 * Emits its string value under the path query parameter.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record PathFilterRequest
	: ValueFilterRequest<string>
{
	protected override string GetName(string Value)
	{
		return "path";
	}
}
