/*
 * DocumentFileJson with long and the contact file foreign keys as type arguments; it adds no
 * members.
 */
namespace CYNOVIA.FenviRex;

public record ContactDocumentFileJson
    : DocumentFileJson<long, ContactDocumentFileForeignKeysJson>
{
}
