/*
 * Separates fee entries from cost entries, with zero reserved for Unknown.
 */
namespace UniversalMigrator.Extract.LawBase.Legacy;

public enum FeesCostsType
{
    Unknown = 0,
    Fee = 1,
    Cost = 2,
}
