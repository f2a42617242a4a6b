// Not in the repository: the alternate data streams that the IxroNo extractors write beside each
// exported file, written from the Clio extractor (067), which names all six; the NetDocuments
// extractor (326) keeps its own copy of the first five. Each stream name equals its property name.
namespace UniversalMigrator.Extract.IxroNo;

public static class StreamNames
{
	public static string ContactJson { get; } = nameof(ContactJson);
	public static string MatterJson { get; } = nameof(MatterJson);
	public static string DocumentId { get; } = nameof(DocumentId);
	public static string DocumentJson { get; } = nameof(DocumentJson);
	public static string DocumentVersionJson { get; } = nameof(DocumentVersionJson);
	public static string SHA1 { get; } = nameof(SHA1);
}
