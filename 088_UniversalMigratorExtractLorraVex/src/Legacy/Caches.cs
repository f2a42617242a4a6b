namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	/// <summary>
	/// The caches the agents name, keyed by string id like <see cref="SuffixCache"/>; loading and
	/// lookup come from the LegacyDatabaseDictionary base.
	/// </summary>
	class PrefixCache : LegacyDatabaseDictionary<LegacyDatabase, string, Prefix>;

	class DateLabelCache : LegacyDatabaseDictionary<LegacyDatabase, string, DateLabel>;

	class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, string, Matter>;

	class PartyCache : LegacyDatabaseDictionary<LegacyDatabase, string, Party>;

	class PartyRoleCache : LegacyDatabaseDictionary<LegacyDatabase, string, PartyRole>;
}
