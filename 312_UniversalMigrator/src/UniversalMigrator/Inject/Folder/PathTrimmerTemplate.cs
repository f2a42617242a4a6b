/*
 * Groups the length-trimming settings for contact, matter and folder segments and for document
 * names, one record per kind.
 */
namespace UniversalMigrator.Inject.Folder;

public record class PathTrimmerTemplate : DisplayRecord
{
	required public ContactPathTrimmer Contacts { get; init; }

	required public MatterPathTrimmer Matters { get; init; }

	required public FolderPathTrimmer Folders { get; init; }

	required public DocumentPathTrimmer Documents { get; init; }
}
