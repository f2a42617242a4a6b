namespace UniversalMigrator.Extract.Box;

/// <summary>
/// The answer of a listing the window asks the engine for: the data in Success, or the exception in
/// Error.
/// </summary>
public record ReturnResult<T> : DisplayRecord
{
	public required T Success { get; init; }

	public required Exception? Error { get; init; }
}
