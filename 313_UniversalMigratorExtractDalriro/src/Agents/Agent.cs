/*
 * Streams typed rows from the legacy database and turns legacy keys into prefixed string ids for
 * the migration target. Concrete agents get the database and target time zone through required
 * init-only properties, which only subclasses can read. GetItemsAsync feeds the base extractor
 * straight from LegacyDb.ListAsync<TData>. Most id helpers pass a fixed prefix and the key to
 * Frame.PrefixId, so agents that call the same helper with the same key get the same id. Currency
 * ids nest a second prefix that marks the owning packet.
 */
using Framework;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

// ABSTRACT: Generic
internal abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Required at construction and not read here; only derived agents use it.
    /// </summary>
    public required Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    /// <summary>
    /// The sole row source for GetItemsAsync; the required modifier makes creating an agent without
    /// it a compile error.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }

    /// <summary>
    /// Returns the legacy sequence directly without buffering, and passes the token through so
    /// cancellation reaches the database read.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }

    /// <summary>
    /// The return type is nullable because it passes a nullable key straight to Frame.PrefixId.
    /// </summary>
    protected static string? GetUserId(long? Id)
    {
        return Frame.PrefixId("user", Id);
    }

    protected static string? GetContactCategoryId(long? Id)
    {
        return Frame.PrefixId("contact_category", Id);
    }

    /// <summary>
    /// A string overload with the same "contact_category" prefix, so ids built from a fixed name
    /// share the namespace of ids built from numeric keys.
    /// </summary>
    protected static string? GetStaticContactCategoryId(string Id)
    {
        return Frame.PrefixId("contact_category", Id);
    }

    protected static string? GetPartyId(long? Id)
    {
        return Frame.PrefixId("party", Id);
    }

    /// <summary>
    /// Looks up the client in Cache.ById with null as the fallback. A null ById map or an unknown
    /// client gives a null party key through the null-conditional chain, and GetPartyId(long?) then
    /// receives that null.
    /// </summary>
    protected static string? GetPartyId(ClientCache Cache, long? Id)
    {
        return GetPartyId(Cache.ById?.TryGetValue(Id, null)?.Party_Id);
    }

    protected static string? GetClientId(long? Id)
    {
        return Frame.PrefixId("client", Id);
    }
    /// <summary>
    /// Contacts and matters both use the name "Currency". GetCustomFieldDefinitionId tells them
    /// apart through its ParentType argument.
    /// </summary>
    protected static string Custom_Contact_LastConflictCheck { get; } = "LastConflictCheck";

    protected static string Custom_Contact_Currency { get; } = "Currency";

    protected static string Custom_Matter_WorkType { get; } = "WorkType";

    protected static string Custom_Matter_IsBillable { get; } = "IsBillable";

    protected static string Custom_Matter_Currency { get; } = "Currency";

    /// <summary>
    /// Pairs the owning type with the field name through Frame.AggregateId instead of a fixed
    /// prefix.
    /// </summary>
    protected static string? GetCustomFieldDefinitionId(string ParentType, string Id)
    {
        return Frame.AggregateId(ParentType, Id);
    }

    protected static string? GetContactIndustryId(long? Id)
    {
        return Frame.PrefixId("contact_industry", Id);
    }

    protected static string? GetOfficeId(long? Id)
    {
        return Frame.PrefixId("office", Id);
    }

    protected static string? GetCurrencyId(long? Id)
    {
        return Frame.PrefixId("currency", Id);
    }

    /// <summary>
    /// Builds the plain currency id first, then prefixes it with the matter packet and currency
    /// field pair. The null-forgiving operator asserts that the aggregate is never null.
    /// </summary>
    protected static string? GetMatterCurrencyId(long? Id)
    {
        return Frame.PrefixId(Frame.AggregateId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Currency)!, GetCurrencyId(Id));
    }

    /// <summary>
    /// Same nesting as the matter version but under ContactPacket, so one legacy currency key gives
    /// different ids for contacts and matters.
    /// </summary>
    protected static string? GetContactCurrencyId(long? Id)
    {
        return Frame.PrefixId(Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Currency)!, GetCurrencyId(Id));
    }

    protected static string? GetDepartmentId(long? Id)
    {
        return Frame.PrefixId("department", Id);
    }

    protected static string? GetPracticeAreaId(long? Id)
    {
        return Frame.PrefixId("practice_area", Id);
    }

    protected static string? GetMatterStageId(long? Id)
    {
        return Frame.PrefixId("matter_stage", Id);
    }

    protected static string? GetMatterId(long? Id)
    {
        return Frame.PrefixId("matter", Id);
    }

    protected static string? GetMatterParticipatingContactId(long? Id)
    {
        return Frame.PrefixId("matter_participating_contact", Id);
    }

    protected static string? GetContactRelatedContactId(long? Id)
    {
        return Frame.PrefixId("contact_related_contact", Id);
    }

    protected static string? GetTaskEntryCategoryId(long? Id)
    {
        return Frame.PrefixId("task_entry_category", Id);
    }

    protected static string? GetTaskEntryId(long? Id)
    {
        return Frame.PrefixId("task_entry", Id);
    }

    protected static string? GetMatterRelatedOfficeId(long? Id)
    {
        return Frame.PrefixId("matter_related_office", Id);
    }

    protected static string? GetMatterParticipatingUserId(long? Id)
    {
        return Frame.PrefixId("matter_participating_user", Id);
    }

    protected static string? GetUserCategoryId(long? Id)
    {
        return Frame.PrefixId("user_category", Id);
    }

    protected static string? GetUserCategoryRelatedUserId(long? Id)
    {
        return Frame.PrefixId("user_category_related_user", Id);
    }

    protected static string? GetCommunicationId(long? Id)
    {
        return Frame.PrefixId("communication", Id);
    }

    protected static string? GetCommunicationRelatedUserId(long? Id)
    {
        return Frame.PrefixId("communication_related_user", Id);
    }

    protected static string? GetAccountId(long? Id)
    {
        return Frame.PrefixId("account", Id);
    }

    protected static string? GetMatterOpportunityId(long? Id)
    {
        return Frame.PrefixId("matter_opportunity", Id);
    }

    protected static string? GetMatterOpportunityStageId(long? Id)
    {
        return Frame.PrefixId("matter_opportunity_stage", Id);
    }

    protected static string? GetMatterOpportunityStatusId(long? Id)
    {
        return Frame.PrefixId("matter_opportunity_status", Id);
    }
}
