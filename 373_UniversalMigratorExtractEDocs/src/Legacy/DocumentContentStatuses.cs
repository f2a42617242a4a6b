/*
 * Translates the numeric status codes stored in the legacy tables into DocumentContentStatus
 * values for the document and version records.
 */
using UniversalMigrator.Extract.EDocs.Legacy;

namespace UniversalMigrator.Extract.EDocs.Legacy;

internal static class DocumentContentStatuses
{
    /// <summary>
    /// Codes 7 to 15 and 21 have no arm, so they fall to the discard and give Unknown, as do null
    /// and any other value; for example 21 gives Unknown while 22 gives CacheUploadInProgress.
    /// </summary>
    public static DocumentContentStatus Parse(long? Input)
    {
        return Input switch
        {
            0 => DocumentContentStatus.Available,
            1 => DocumentContentStatus.DocumentBeingEdited,
            2 => DocumentContentStatus.PrefileBeingEdited,
            3 => DocumentContentStatus.CheckedOut,
            4 => DocumentContentStatus.NotAvailable,
            5 => DocumentContentStatus.BeingIndexed,
            6 => DocumentContentStatus.Archived,
            16 => DocumentContentStatus.BeingArchived,
            17 => DocumentContentStatus.MovedToNearLineStorage,
            18 => DocumentContentStatus.Deleted,
            19 => DocumentContentStatus.ReadOnly,
            20 => DocumentContentStatus.Published,
            22 => DocumentContentStatus.CacheUploadInProgress,
            23 => DocumentContentStatus.CacheUploadFailed,
            _ => DocumentContentStatus.Unknown
        };
    }
}
