/*
 * Emits its long value as the offset query parameter, e.g. 100 becomes offset=100.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record SkipFilterRequest
	: ValueFilterRequest<long>
{
	protected override string GetName(long Value)
	{
		return "offset";
	}
}
