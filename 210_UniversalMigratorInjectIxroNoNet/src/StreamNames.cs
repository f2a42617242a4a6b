namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Agents;

/// <summary>
/// The alternate data streams written beside an imported file; each stream name equals its
/// property name, as in the IxroNo export's streams.
/// </summary>
internal static class StreamNames
{
	public static string DocumentId { get; } = nameof(DocumentId);
	public static string DocumentJson { get; } = nameof(DocumentJson);
	public static string DocumentVersionJson { get; } = nameof(DocumentVersionJson);
}
