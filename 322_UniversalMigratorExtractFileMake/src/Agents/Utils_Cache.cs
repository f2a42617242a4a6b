/*
 * Declares caches of legacy rows keyed by string ids, two secondary lookups whose GetId selects
 * the user name or the entity id, and converters. The converters map a contact id to its entity
 * id, or on to the cached person or company that has that entity id.
 */
using UniversalMigrator.Extract.FileMakerPro.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact> { }

internal class ContactEmailAddressCache : LegacyDatabaseDictionary<LegacyDatabase, string, ContactEmailAddress> { }

internal class CompanyCache : LegacyDatabaseDictionary<LegacyDatabase, string, Company> { }

internal class CountryCache : LegacyDatabaseDictionary<LegacyDatabase, string, Country> { }

internal class PersonCache : LegacyDatabaseDictionary<LegacyDatabase, string, Person> { }

internal class AccountCache : LegacyDatabaseDictionary<LegacyDatabase, string, Account> { }

internal class AccountCache_ByUserName : AsyncLookup<string, Account, Account>.FromQuery<AccountCache>
{
	protected override string GetId(Account Input) => Input.UserName;
}

internal class ContactCache_ByEntityId : AsyncLookup<string, Contact, Contact>.FromQuery<ContactCache>
{
	protected override string GetId(Contact Input) => Input.EntityId;
}

internal class ContactToEntityIdConverter : AsyncInitializer
{
	public required ContactCache Cache { protected get; init; }
	
	public string ResolveId(string? ContactId)
	{
		// Example: a cached contact with EntityId "E1" gives "E1". An id with no cached contact is
		// returned unchanged, and a null id with no match ends at DefaultId().
		var x = Cache.ById.TryGetValue(ContactId)?.EntityId ?? ContactId;
		
		return x ?? DefaultId();
	}
}

internal class ContactToEntityConverter : AsyncInitializer
{
	public required ContactToEntityIdConverter IdConverter { protected get; init; }
	public required PersonCache PersonCache { protected get; init; }
	public required CompanyCache CompanyCache { protected get; init; }
	public required ContactCache Cache { protected get; init; }
	
	public Contact? ResolveToContact(string? ContactId) => Cache.ById.TryGetValue(ContactId);

	/// <summary>
	/// Uses the same fallback chain as ResolveId above, but reaches the contact through
	/// ResolveToContact.
	/// </summary>
	public string ResolveToEntityId(string? Id) => ResolveToContact(Id)?.EntityId ?? Id ?? DefaultId();
	
	public object? ResolveToEntity(string? Id)
	{
		var input = ResolveToContact(Id);
		
		return ResolveToEntity(input);
	}
	
	/// <summary>
	/// The person cache is checked before the company cache, so an entity id present in both
	/// resolves to the Person. An id with no match in either cache returns null.
	/// </summary>
	public object? ResolveToEntity(Contact? Input)
	{
		var x = Input?.EntityId;
		
		object? person = null;
		
		person ??= PersonCache.ById.TryGetValue(x);
		
		person ??= CompanyCache.ById.TryGetValue(x);
		
		return person;
	}
}
