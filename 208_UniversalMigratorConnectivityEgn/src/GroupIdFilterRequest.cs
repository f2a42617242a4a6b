/*
 * Emits its string value under the folder_id query parameter.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record GroupIdFilterRequest
	: ValueFilterRequest<string>
{
	protected override string GetName(string Value)
	{
		return "folder_id";
	}
}
