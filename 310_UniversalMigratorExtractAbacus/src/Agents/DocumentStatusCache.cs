/*
 * Holds the law codes whose type is dtDocumentStatus, keyed by reference code.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class DocumentStatusCache : LawCodeTypeCache
{
    public DocumentStatusCache() : base("dtDocumentStatus")
    {
    }
}
