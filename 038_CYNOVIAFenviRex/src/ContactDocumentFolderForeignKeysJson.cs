/*
 * Contact document folder foreign keys that add no members to DocumentFolderForeignKeysJson.
 */
namespace CYNOVIA.FenviRex;

public record ContactDocumentFolderForeignKeysJson : DocumentFolderForeignKeysJson
{
}
