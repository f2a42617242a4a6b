/*
 * Names where a case document file is stored; Unknown equals zero.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public enum CaseDocumentFileJsonStorageProvider
{
    Unknown,
    CasePeer,
    OneDrive,
    DropBox
}
