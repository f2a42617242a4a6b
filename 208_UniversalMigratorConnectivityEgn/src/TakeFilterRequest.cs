/*
 * Emits its long value as the count query parameter.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record TakeFilterRequest
	: ValueFilterRequest<long>
{
	protected override string GetName(long Value)
	{
		return "count";
	}
}
