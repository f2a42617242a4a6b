namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// A persistent dictionary of <see cref="Contact_Person"/> selectable by an ID.
/// </summary>
class ContactPersonCache
    : LegacyDatabaseDictionary<LegacyDatabase, Int64, Contact_Person>
{
}
