/*
 * Holds the law codes whose type is dtLinked, keyed by reference code.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class RelationshipTypeCache : LawCodeTypeCache
{
    public RelationshipTypeCache() : base("dtLinked")
    {
    }
}
