/*
 * Named states for a case document file download; Unknown equals zero.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public enum CaseDocumentFileJsonDownloadStatus
{
    Unknown,
    Pending,
    Processing,
    Completed,
    Failed
}
