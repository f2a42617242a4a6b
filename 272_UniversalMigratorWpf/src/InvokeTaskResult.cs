/*
 * Extends the base InvokeTaskResult record with a required, init-only Value of type T.
 */
namespace UniversalMigrator.Wpf;

public record InvokeTaskResult<T>
	: InvokeTaskResult
{
	public required T Value { get; init; }
}
