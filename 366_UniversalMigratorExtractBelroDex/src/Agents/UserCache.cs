/*
 * Declares per-table caches of legacy rows keyed by long id, plus two derived views of contact
 * details grouped by the contact they belong to. ContactDetailCache_ByContact reads
 * ContactDetailCache, and ContactDetailCache_ByContact_Best reads that grouping, so the three form
 * a chain built from one source.
 */
namespace UniversalMigrator.Extract.BelroDex.Agents
{

    internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_User>
    {
    }
    internal class ContactCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_ContactCategory>
    {
    }
    internal class ContactTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_ContactType>
    {
    }
    internal class ContactDetailCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_ContactDetail>
    {
    }
    internal class EntityTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_EntityType>
    {
    }
    internal class AddressTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_AddressType>
    {
    }
    internal class MatterParticipatingContactRoleCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_MatterParticipatingContactRole>
    {
    }
    internal class ContactRelatedContactRoleCache : LegacyDatabaseDictionary<LegacyDatabase, long, Input_ContactRelatedContactRole>
    {
    }

    internal class ContactDetailCache_ByContact : AsyncLookup<long, Input_ContactDetail>
    {
        public required ContactDetailCache Cache { protected get; init; }

        /// <summary>
        /// The grouping key is the owning contact, not the detail's own id, so one contact can map
        /// to many details.
        /// </summary>
        protected override long GetId(Input_ContactDetail Input) => Input.ContactId;
        protected override IAsyncEnumerable<Input_ContactDetail> GetValuesAsync() => Cache;
    }

    internal class ContactDetailCache_ByContact_Best : AsyncDictionary<long, Input_ContactDetail>
    {
        public required ContactDetailCache_ByContact Cache { protected get; init; }

        protected override long GetId(Input_ContactDetail Input) => Input.ContactId;

        /// <summary>
        /// Keeps one detail per contact, the one with the lowest LanguageId: LanguageIds 3 and 1
        /// give the row with 1. On a tie the earlier row wins, since OrderBy is stable.
        /// </summary>
        protected override IAsyncEnumerable<Input_ContactDetail> GetValuesAsync() =>
            Cache.ByIds
                .Select(x => new { x, Input = x.OrderBy(x => x.LanguageId).First() })
                .Select(x => x.Input)
                .ToAsyncEnumerable();
    }
}
