namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// A matter, keyed by its numeric id.
/// </summary>
public record MatterJson : JsonRecord<long>
{
	public string? Name { get; init; }

	/// <summary>
	/// Kept as a number, not a bool, as on a contact.
	/// </summary>
	public long IsDeleted { get; init; }

	public DateTimeOffset? DateOpened { get; init; }

	/// <summary>
	/// Null while the matter is open.
	/// </summary>
	public DateTimeOffset? DateClosed { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
