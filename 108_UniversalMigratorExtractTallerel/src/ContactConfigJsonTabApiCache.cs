/*
 * Holds contact configuration tabs keyed by a long, filled through ContactConfigJsonTabApiQuery.
 */
namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ContactConfigJsonTabApiCache : AsyncDictionary<long, ContactConfigJsonTab, ContactConfigJsonTab>.FromQuery<ContactConfigJsonTabApiQuery>
{
}
