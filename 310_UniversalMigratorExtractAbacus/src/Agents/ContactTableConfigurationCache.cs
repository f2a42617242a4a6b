/*
 * Holds the column configurations of the dtContacts table, keyed by column name.
 */
namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ContactTableConfigurationCache : TableConfigurationCache
{
    public ContactTableConfigurationCache() : base("dtContacts")
    {
    }
}
