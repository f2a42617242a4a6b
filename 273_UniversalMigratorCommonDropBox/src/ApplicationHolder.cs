namespace UniversalMigrator.Common.DropBox;

/// <summary>
/// The applications a browser sign-in may come back for.
/// </summary>
public class ApplicationHolder<T>(params IEnumerable<T> Applications)
{
	public ImmutableArray<T> Applications { get; } = [.. Applications];
}
