/*
 * Names the numbered states a document's content can be in, such as available, being edited,
 * archived, deleted or cache upload outcomes.
 */
namespace UniversalMigrator.Extract.EDocs.Legacy;

internal enum DocumentContentStatus
{
    /// <summary>
    /// Zero is the default value of any enum field, so an unset status reads as Unknown.
    /// </summary>
    Unknown = 0,
    Available = 1,
    DocumentBeingEdited = 2,
    PrefileBeingEdited = 3,
    CheckedOut = 4,
    NotAvailable = 5,
    BeingIndexed = 6,
    Archived = 7,
    BeingArchived = 8,
    MovedToNearLineStorage = 9,
    Deleted = 10,
    ReadOnly = 11,
    Published = 12,
    CacheUploadInProgress = 13,
    CacheUploadFailed = 14
}
