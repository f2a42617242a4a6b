/*
 * Holds the law codes whose type is dtWhere, keyed by reference code.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class WhereCache : LawCodeTypeCache
{
    public WhereCache() : base("dtWhere")
    {
    }
}
