/*
 * Names a LegacyDatabaseDictionary over LegacyDatabase keyed by long, holding ContactRelationship
 * values, with no members of its own.
 */
namespace UniversalMigrator.Extract.Docketwise.Legacy
{
	internal class ContactRelationshipCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactRelationship>
	{
	}
}
