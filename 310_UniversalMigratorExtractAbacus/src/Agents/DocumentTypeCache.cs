/*
 * Holds the law codes whose type is dtDocumentType, keyed by reference code.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class DocumentTypeCache : LawCodeTypeCache
{
    public DocumentTypeCache() : base("dtDocumentType")
    {
    }
}
