namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// A persistent dictionary of <see cref="PostalAddress"/> selectable by an ID.
/// </summary>
class PostalAddressCache
    : LegacyDatabaseDictionary<LegacyDatabase, Int64, PostalAddress>
{
}
