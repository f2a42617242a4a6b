namespace UniversalMigrator.Storage;

/// <summary>
/// One row of a vocabulary: a group (its series, title and position) or a value that links to a
/// group through its foreign key. The data validation breaks the groups down by category.
/// </summary>
public class VocabularyGroupRecord
{
	public string SeriesAndVersion { get; set; } = string.Empty;
	public string ForeignKey { get; set; } = string.Empty;
	public string TemporaryId { get; set; } = string.Empty;
	public int Position { get; set; }
	public string Title { get; set; } = string.Empty;
}
