/*
 * Declares the string-keyed caches of legacy records that the agents read, plus secondary lookups
 * that regroup one cache's records by another field. Each secondary lookup is built from the
 * primary cache named in its FromQuery argument and takes its key from GetId. It maps that key to
 * all records sharing it, so one key can yield several records.
 */
namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class AccountCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.Account>;
internal class CalendarCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.CalendarCategory>;
internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.Client>;
internal class ContactCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.ContactCategory>;
/// <summary>
/// Groups contact categories by ReferenceCode, compared ignoring case in the invariant culture, so
/// codes "ABC" and "abc" land under the same key.
/// </summary>
internal class ContactCategoryCache_ByReferenceCode : AsyncLookup<string, Legacy.ContactCategory, Legacy.ContactCategory>.FromQuery<ContactCategoryCache>
{
   protected override string GetId(Legacy.ContactCategory Input) => Input.ReferenceCode;

   protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
internal class ContactReferralCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.ContactReferral>;
internal class CourtCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.Court>;
internal class DepositCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.Deposit>;
internal class MatterParticipantRolesCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.MatterParticipantRoles>;
internal class MatterAccountLinkCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.MatterAccountLink>;
internal class MatterParticipantRolesCache_ByReferenceCode : AsyncLookup<string, Legacy.MatterParticipantRoles, Legacy.MatterParticipantRoles>.FromQuery<MatterParticipantRolesCache>
{
   protected override string GetId(Legacy.MatterParticipantRoles Input) => Input.ReferenceCode;
   protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
internal class TrustBalanceCache : LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.TrustBalance>;
/// <summary>
/// Groups trust balances by MatterId. It does not override GetIdsComparer, so matter ids are
/// matched by the base class's comparer, not by the case-insensitive rule the other lookups set.
/// </summary>
internal class TrustBalanceCache_ByMatterId : AsyncLookup<string, Legacy.TrustBalance, Legacy.TrustBalance>.FromQuery<TrustBalanceCache>
{
   protected override string GetId(Legacy.TrustBalance Input) => Input.MatterId;
}
/// <summary>
/// Groups matter-account links by AccountId, ignoring case, so one account yields every matter
/// linked to it.
/// </summary>
internal class MatterAccountLinkCache_ByAccount : AsyncLookup<string, Legacy.MatterAccountLink, Legacy.MatterAccountLink>.FromQuery<MatterAccountLinkCache>
{
   protected override string GetId(Legacy.MatterAccountLink Input) => Input.AccountId;
   protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
}
