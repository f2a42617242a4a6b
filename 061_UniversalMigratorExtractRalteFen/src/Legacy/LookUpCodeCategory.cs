/*
 * Enumerates categories of lookup codes for task entries, contacts, documents, folders and
 * calendar entries; Unknown is zero, the default.
 */
namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal enum LookUpCodeCategory
{
    Unknown,
    TaskEntryContext,
    ContactsCategory,
    DocumentType,
    DocumentStatus,
    FolderType,
    FolderJurisdiction,
    FolderStatus,
    CalendarEntryCategory,
    DocumentTag,
    FolderTag,
    TaskEntryTag,
    DocumentRelationshipType,
    DocumentTerm,
}
