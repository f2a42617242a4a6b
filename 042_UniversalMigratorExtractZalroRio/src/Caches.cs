/*
 * Declares typed caches over the legacy database, plus lookups that regroup some of them by a
 * secondary key. Each dictionary class binds one legacy record type to a long key. Each lookup
 * reads its records from the dictionary named in FromQuery and groups them by the value its GetId
 * returns, so it depends on that dictionary.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
namespace UniversalMigrator.Extract.ZalroRio
{
	#region AsyncDictionaries
	/// <summary>
	/// UserAgent enumerates this cache directly as its source of users.
	/// </summary>
	internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User> { }
	internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, Client> { }
	internal class PersonCache : LegacyDatabaseDictionary<LegacyDatabase, long, Person> { }
	internal class LocationCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterLocationOption> { }
	internal class MatterRelatedContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterRelatedClient> { }
	internal class MatterRelatedContactTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterRelatedContactType> { }
	
	internal class MaritalStatusOptionsCache : LegacyDatabaseDictionary<LegacyDatabase, long, MaritalStatusOptions> { }

	internal class DocumentFolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolder> { }

	
	
	/// <summary>
	/// This role cache holds ContactCategory records, not a role type of its own.
	/// </summary>
	internal class MatterRelatedContactRoleCache: LegacyDatabaseDictionary<LegacyDatabase, long, ContactCategory> { }
	internal class MatterRelatedCompanyRoleCache: LegacyDatabaseDictionary<LegacyDatabase, long, MatterRelatedCompanyRole> { }

	internal class DocumentFileCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFileCategory> { }
	
	internal class ActivityTemplateCache: LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTemplate> { }
	internal class TimeEntryUnitCache: LegacyDatabaseDictionary<LegacyDatabase, long, TimeEntryUnit> { }
	internal class ActivityTimeToInvoiceCache: LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTimeToInvoice> { }
	internal class InvoiceTypeCache: LegacyDatabaseDictionary<LegacyDatabase, long, InvoiceType> { }
	/// <summary>
	/// Holds the same record type as LocationCache, as a separate cache.
	/// </summary>
	internal class MatterLocationOptionCache: LegacyDatabaseDictionary<LegacyDatabase, long, MatterLocationOption> { }
	internal class GeneralLedgerTransactionCache: LegacyDatabaseDictionary<LegacyDatabase, long, GeneralLedgerTransaction> { }
	
	internal class CustomFieldDefinitionCache: LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldDefinition> { }
	
	internal class DocumentStatusCache: LegacyDatabaseDictionary<LegacyDatabase, long, DocumentStatus> { }
	#endregion
	#region AsyncLookups
	/// <summary>
	/// Groups ledger transactions by invoice id. The key is nullable, so a transaction without an
	/// invoice yields a null key.
	/// </summary>
	internal class GeneralLedgerTransactionCache_ByInvoiceId : AsyncLookup<long?, GeneralLedgerTransaction, GeneralLedgerTransaction>.FromQuery<GeneralLedgerTransactionCache>
	{
		protected override long? GetId(GeneralLedgerTransaction Input) => Input.InvoiceId;
	}
	internal class UserCache_ByReferenceCode : AsyncLookup<string, User, User>.FromQuery<UserCache>
	{
		protected override string GetId(User Input) => Input.ReferenceCode;
		/// <summary>
		/// Reference codes compare case-insensitively under the invariant culture, so "ab" and "AB"
		/// fall into the same group.
		/// </summary>
		protected override IEqualityComparer<string> GetIdsComparer() => System.StringComparer.InvariantCultureIgnoreCase;
	}
	/// <summary>
	/// Groups invoice links by the time entry they belong to, reading them from
	/// ActivityTimeToInvoiceCache.
	/// </summary>
	internal class ActivityTimeToInvoice_ByTimeEntryId : AsyncLookup<long?, ActivityTimeToInvoice, ActivityTimeToInvoice>.FromQuery<ActivityTimeToInvoiceCache>
	{
		protected override long? GetId(ActivityTimeToInvoice Input) => Input.TimeEntryId;
	}
	/// <summary>
	/// Groups company roles by their nullable MatterToTribunal_Id.
	/// </summary>
	internal class MatterRelatedCompanyRoleCache_ByMatterToTribunal : AsyncLookup<long?, MatterRelatedCompanyRole, MatterRelatedCompanyRole>.FromQuery<MatterRelatedCompanyRoleCache>
	{
		protected override long? GetId(MatterRelatedCompanyRole Input) => Input.MatterToTribunal_Id;
	}
	#endregion

}
