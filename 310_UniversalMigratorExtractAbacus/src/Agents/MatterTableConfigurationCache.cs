/*
 * Holds the column configurations of the dtMatters table, keyed by column name.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class MatterTableConfigurationCache : TableConfigurationCache
{
    public MatterTableConfigurationCache() : base("dtMatters")
    {
    }
}
