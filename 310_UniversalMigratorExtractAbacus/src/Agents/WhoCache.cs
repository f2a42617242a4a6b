/*
 * Holds the law codes whose type is dtWho, keyed by reference code.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class WhoCache : LawCodeTypeCache
{
    public WhoCache() : base("dtWho")
    {
    }
}
