/*
 * Names blob media kinds; Unknown, the first member, is 0 and the default.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

enum BlobMediaType
{
    Unknown,
    PeopleImage,
    CustomFieldGraphic,
    OfficeImage,
    Report,
    DocumentHistory
}
