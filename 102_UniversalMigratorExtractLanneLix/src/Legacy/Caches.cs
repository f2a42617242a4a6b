namespace UniversalMigrator.Extract.LanneLix.Legacy;

/// <summary>
/// Every client row (one per client and matter pair), keyed by its id; the contact, matter and
/// practice area agents all read it.
/// </summary>
internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, Client>;

/// <summary>
/// The lawyers, keyed by the id that a client's attorney (Matter_User_Atty) holds.
/// </summary>
internal class LawyerUserCache : LegacyDatabaseDictionary<LegacyDatabase, string, LawyerUser>;

/// <summary>
/// The staff users, keyed by the id that a client's work user (Matter_User_Work) holds.
/// </summary>
internal class StaffUserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>;
