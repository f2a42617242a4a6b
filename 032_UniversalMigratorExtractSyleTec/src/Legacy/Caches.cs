namespace UniversalMigrator.Extract.SyleTec.Legacy;

/// <summary>
/// The records of one legacy table by their id, read once from the legacy database.
/// </summary>
internal class Cache<TValue> : LegacyDatabaseDictionary<LegacyDatabase, long, TValue>
{
}

internal class NameCache : Cache<Name> { }
internal class UserCache : Cache<User> { }
internal class PostalAddressCache : Cache<PostalAddress> { }
internal class WebAddressCache : Cache<WebAddress> { }
internal class ContactRoleCache : Cache<ContactRole> { }
internal class CustomerRoleCache : Cache<CustomerRole> { }
internal class NoteCache : Cache<Note> { }
