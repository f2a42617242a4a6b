/*
 * Adds no members to DocumentFileForeignKeysJson and is the foreign-key type used by
 * ContactDocumentFileJson.
 */
namespace CYNOVIA.FenviRex;

public record ContactDocumentFileForeignKeysJson : DocumentFileForeignKeysJson
{
}
