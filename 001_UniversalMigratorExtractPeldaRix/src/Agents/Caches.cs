/*
 * Declares the in-memory caches of legacy records used by the extraction agents, and a few
 * secondary indexes that regroup one cache's records under another key. Most caches are keyed by a
 * long id; the email-related-matter cache is keyed by a Guid and long pair. The derived classes
 * read their values from another cache and supply the key through GetId or GetValue.
 * LegalEntity_PromotedTo_Company links each company to a legal-entity contact, but only when
 * exactly one such contact points at that company.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Legacy = UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

using RelatedMatterKey = ValueTuple<Guid, long>;

internal class ActivityCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.ActivityCategory>;
internal class CompanyContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.CompanyContact>;
internal class DepartmentCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.Department>;
internal class DocumentStoreCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.DocumentStore>;
internal class DocumentFileVersionCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.DocumentFileVersion>;
/// <summary>
/// Keyed by RelatedMatterKey, a composite of a Guid and a long, rather than by a single long id.
/// </summary>
internal class EmailRelatedMatterCache : LegacyDatabaseDictionary<LegacyDatabase, RelatedMatterKey, Legacy.EmailRelatedMatter>;
internal class LegalEntityContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.LegalEntityContact>;
internal class MatterParticipantCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.MatterParticipant>;
internal class MatterPicklistValueCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.MatterPicklistValue>;
internal class MatterExtraFieldCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.MatterExtraField>;
internal class PicklistItem1Cache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.PicklistItem1>;
internal class PicklistItem2Cache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.PicklistItem2>;
/// <summary>
/// Regroups PicklistItem1Cache records by their string PicklistId, so one key yields every item of
/// that picklist.
/// </summary>
internal class PicklistItem1Cache_ByPicklistId : AsyncLookup<string, Legacy.PicklistItem1, Legacy.PicklistItem1>.FromQuery<PicklistItem1Cache>
{
	protected override string GetId(Legacy.PicklistItem1 Input) => Input.PicklistId;
}
internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.User>;
internal class MatterCustomScreenDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.MatterCustomScreenDefinition>;
internal class DocumentFileVersionCache_ByDocumentId : AsyncLookup<long, Legacy.DocumentFileVersion, Legacy.DocumentFileVersion>.FromQuery<DocumentFileVersionCache>
{
	protected override long GetId(Legacy.DocumentFileVersion Input) => Input.DocumentId;
	/// <summary>
	/// Sorts by DocumentId and then Version_Number, so values arrive grouped by document with
	/// ascending version numbers inside each group.
	/// </summary>
	protected override IAsyncEnumerable<Legacy.DocumentFileVersion> GetValuesAsync() => base.GetValuesAsync().OrderBy(x => x.DocumentId).ThenBy(x => x.Version_Number);
}
internal class EmailRelatedMatterCache_ByEmail : AsyncLookup<Guid, Legacy.EmailRelatedMatter>
{
	/// <summary>
	/// The init accessor rejects null with ArgumentNullException. Because the property is required,
	/// the getter's UnreachableException should not be hit once construction is complete.
	/// </summary>
	public required EmailRelatedMatterCache Cache { protected get => field ?? throw new UnreachableException(); init => field = value ?? throw new ArgumentNullException(nameof(value)); }

	protected override Guid GetId(Legacy.EmailRelatedMatter Input) => Input.EmailId;
	/// <summary>
	/// The cache is returned directly as the async value source, so the lookup enumerates every
	/// cached EmailRelatedMatter.
	/// </summary>
	protected override IAsyncEnumerable<Legacy.EmailRelatedMatter> GetValuesAsync() => Cache;
}
internal class LegalEntity_PromotedTo_Company : AsyncDictionary<long, Legacy.CompanyContact, Legacy.LegalEntityContact>
{
	public required LegalEntityContactCache LegalEntities { protected get => field ?? throw new UnreachableException(); init => field = value ?? throw new ArgumentNullException(nameof(value)); }
	public required CompanyContactCache Companies { protected get => field ?? throw new UnreachableException(); init => field = value ?? throw new ArgumentNullException(nameof(value)); }

	/// <summary>
	/// Looks up the company by the contact's CompanyId with null as the fallback, and turns a
	/// missing company into KeyNotFoundException.
	/// </summary>
	protected override Legacy.CompanyContact GetValue(Legacy.LegalEntityContact Input) => Companies.ById.TryGetValue(Input.CompanyId, null) ?? throw new KeyNotFoundException();
	/// <summary>
	/// Keeps contacts whose GetLegalEntityCompany result is not null, then drops every company
	/// claimed by more than one of them. For example, if company 7 has contacts 10 and 11 while
	/// company 8 has only 12, only contact 12 survives. The result is built synchronously into a
	/// list before being exposed as an async sequence.
	/// </summary>
	protected override IAsyncEnumerable<Legacy.LegalEntityContact> GetValuesAsync() =>
		LegalEntities.Values
		.Where(x => x.GetLegalEntityCompany(Companies) != null)
		.GroupBy(x => x.CompanyId)
		.Where(G => G.Count() == 1)
		.Select(G => G.First())
		.ToList()
		.ToAsyncEnumerable();
}
