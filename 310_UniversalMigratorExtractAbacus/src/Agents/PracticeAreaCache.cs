/*
 * Holds the law codes whose type is dtRelations, keyed by reference code.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class PracticeAreaCache : LawCodeTypeCache
{
    public PracticeAreaCache() : base("dtRelations")
    {
    }
}
