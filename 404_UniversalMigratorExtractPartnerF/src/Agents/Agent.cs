/*
 * Base for extract agents that stream one legacy record type from the legacy database and turn
 * legacy keys into string ids for migrated entities. GetItemsAsync lists every TData row through
 * the required LegacyDb. Derived agents map those rows with the static helpers, which either
 * prefix a kind label onto one key or aggregate several parts through Frame.AggregateId. GetParent
 * and GetFolderStack read caches passed in by the caller: GetParent picks a contact, active matter
 * or archived matter parent, and GetFolderStack rebuilds a case item's folder chain. The helpers
 * keep no state of their own.
 */
using System.DataEntities.Extensions;
using System.DataEntities.Metadata.Builders.Options;
using System.DataEntities.Ranges;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Arguments;
using UniversalMigrator.Engine;
using UniversalMigrator.Engine.Actions.CaseCounting;
using UniversalMigrator.Extract.PartnerForWindows.Agents.Actions;
using UniversalMigrator.Extract.PartnerForWindows.Data;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Options;
using UniversalMigrator.Routing;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Agents.Data;
using UniversalMigrator.Storage.Data;
using UniversalMigrator.Storage.Metadata.Builders;
using UniversalMigrator.Extract.PartnerForWindows.Data.Entities;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
where TOptions : class
{
    /// <summary>
    /// Required init-only inputs: callers must supply both in the object initializer, and only this
    /// class and derived agents can read them.
    /// </summary>
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    public required LegacyDatabase LegacyDb { protected get; init; }

    /// <summary>
    /// Streams every TData row the legacy database lists for that type, with no filtering here;
    /// cancellation flows through Token.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }

    /// <summary>
    /// Single-key ids prefix a kind label onto the legacy key, so equal keys of different kinds,
    /// such as branch 5 and department 5, are built under different labels.
    /// </summary>
    protected static string GetPostalAddressId(long? Id)
        => "PostalAddress".PrefixId(Id);
    protected static string GetAgeRangeId(string Id)
        => "AgeRange".PrefixId(Id);
    protected static string GetBranchId(long? Id)
        => "Branch".PrefixId(Id);
    protected static string GetBranchIdFromArchivedMatter(string Id)
        => "BranchFromArchivedMatter".PrefixId(Id);
    protected static string GetCaseItemId(long Id)
        => "CaseItem".PrefixId(Id);
    protected static string GetCommonLookupId(long? Id)
        => "CommonLookup".PrefixId(Id);
    /// <summary>
    /// Looks up the name and key pair in the cache and returns the id of the first matching value.
    /// When the lookup yields no value, FirstOrDefault gives null and the empty string is returned
    /// instead.
    /// </summary>
    protected static string GetCommonLookupId_ByLookupNameByLookupKey(CommonLookupCache_ByLookupNameByLookupKey Cache, LookupName LookupName, string LookupKey)
    {
        var Result = string.Empty;

        var LookupValue = Cache.ByIds[(LookupName, LookupKey)]
            .FirstOrDefault();

        if (LookupValue != null)
            Result = GetCommonLookupId(LookupValue.Id);

        return Result;
    }
    protected static string GetCommunicationId(long Id)
        => "Communication".PrefixId(Id);
    protected static string GetCommunicationParticipatingEmailerId(long Id)
        => "CommunicationParticipatingParty".PrefixId(Id);
    protected static string GetContactId(string Id)
        => "Contact".PrefixId(Id);
    protected static string GetContactCategoryId(long? Id)
        => "ContactCategory".PrefixId(Id);
    /// <summary>
    /// The tuple overload forwards to the two-part form. The category number is formatted as text
    /// before aggregation, so ("C1", 4) aggregates "ContactCategoryParticipatingContact", "C1" and
    /// "4".
    /// </summary>
    protected static string GetContactCategoryParticipatingContactId((string ContactId, long ContactCategoryId) Input)
        => GetContactCategoryParticipatingContactId(Input.ContactId, Input.ContactCategoryId);
    protected static string GetContactCategoryParticipatingContactId(string ContactId, long ContactCategoryId)
        => Frame.AggregateId("ContactCategoryParticipatingContact", ContactId, $"{ContactCategoryId}");
    internal enum ContactCategoryParticipatingContactKind
    {
        Primary,
        Secondary
    }
    protected static string GetContactParticipatingContactId(long Id)
        => "ContactParticipatingContact".PrefixId(Id);
    protected static string GetCountryCodeId(long? Id)
        => "CountryCode".PrefixId(Id);
    /// <summary>
    /// Picks the field type from the flags in the order text, numeric, date, so a later true flag
    /// overrides an earlier one: text and date both true gives UserDate, and no flag true leaves
    /// Unknown. The type name and the index are turned into text and aggregated with the parent
    /// type.
    /// </summary>
    protected static string GetCustomFieldDefinitionId(bool IsTextField, bool IsNumericField, bool IsDateField, string ParentType, long IndexNumber)
    {
        var Type = CustomFieldTypeName.Unknown;

        if (IsTextField)
            Type = CustomFieldTypeName.UserText;

        if (IsNumericField)
            Type = CustomFieldTypeName.UserNum;

        if (IsDateField)
            Type = CustomFieldTypeName.UserDate;

        return Frame.AggregateId(
            "CustomFieldDefinition",
            ParentType,
            $"{Type}",
            $"{IndexNumber}"
        );
    }
    /// <summary>
    /// Value ids go through the tuple overload below, which resolves to the string/long overload
    /// rather than the flag-based one. A value id therefore equals the definition id built from the
    /// same parent type and index.
    /// </summary>
    protected static string GetCustomFieldValueId((string ParentType, long IndexNumber) Id)
        => GetCustomFieldDefinitionId(Id);
    protected static string GetCustomFieldDefinitionId((string ParentType, long IndexNumber) Id)
        => GetCustomFieldDefinitionId(Id.ParentType, Id.IndexNumber);
    /// <summary>
    /// Nests two prefixes: the number is first prefixed onto the first argument, and that result is
    /// then prefixed with CustomFieldDefinition.
    /// </summary>
    protected static string GetCustomFieldDefinitionId(string ContactId, long MatterNumber)
    {
        var ParentId = ContactId.PrefixId(MatterNumber);

        return "CustomFieldDefinition".PrefixId(ParentId);
    }
    protected static string GetCustomStatusIdFromArchivedMatter(string Id)
        => "CustomStatusFromArchivedMatter".PrefixId(Id);
    protected static string GetDepartmentId(long? Id)
        => "Department".PrefixId(Id);
    protected static string GetDisabilityStatusId(long? Id)
        => "DisabilityStatus".PrefixId(Id);
    protected static string GetDocumentTemplateId(long? Id)
        => "DocumentTemplate".PrefixId(Id);
    /// <summary>
    /// Builds the document template id for the number, then prefixes it again with EmailTemplate,
    /// so an email template's id is built on top of the document template id for the same number
    /// rather than equal to it.
    /// </summary>
    protected static string GetEmailTemplateId(long? Id)
    {
        var Result = GetDocumentTemplateId(Id);

        Result = EmailTemplate.PrefixId(Result);

        return Result;
    }
    /// <summary>
    /// Fixed dotted names grouped by the record they extend; each get-only property returns the
    /// same string every time.
    /// </summary>
    protected static string CustomContact_EnvelopeName { get; } = "CustomContact.EnvelopeName";
    protected static string CustomContact_LastContactDate { get; } = "CustomContact.LastContactDate";
    protected static string CustomContact_Initials { get; } = "CustomContact.Initials";
    protected static string CustomContact_SurnameAtBirth { get; } = "CustomContact.SurnameAtBirth";
    protected static string CustomContact_DisabilityStatus { get; } = "CustomContact.DisabilityStatus";
    protected static string CustomContact_AgeRange { get; } = "CustomContact.AgeRange";
    protected static string CustomContact_VATNumber { get; } = "CustomContact.VATNumber";
    protected static string CustomContact_LegalName { get; } = "CustomContact.LegalName";
    protected static string CustomMatter_AddressId { get; } = "CustomMatter.AddressId";
    protected static string CustomMatter_CorrAttentionTo { get; } = "CustomMatter.CorrAttentionTo";
    protected static string CustomMatter_CorrAddress1 { get; } = "CustomMatter.CorrAddress1";
    protected static string CustomMatter_CorrAddress2 { get; } = "CustomMatter.CorrAddress2";
    protected static string CustomMatter_CorrAddress3 { get; } = "CustomMatter.CorrAddress3";
    protected static string CustomMatter_CorrAddress4 { get; } = "CustomMatter.CorrAddress4";
    protected static string CustomMatter_CorrPostcode { get; } = "CustomMatter.CorrPostcode";
    protected static string CustomMatter_CorrDx { get; } = "CustomMatter.CorrDx";
    protected static string DocumentTemplate { get; } = nameof(DocumentTemplate);
    protected static string EmailTemplate { get; } = nameof(EmailTemplate);

    /// <summary>
    /// Returns the parent id and the packet table it belongs to. A null contact gives two empty
    /// strings, and a contact with no matter number gives the contact id with ContactPacket.
    /// Otherwise the archived cache decides: if ("C1", 5) is found there, the MatterArchived id is
    /// returned, else the MatterActive id, both with MatterPacket.
    /// </summary>
    protected static (string, string) GetParent(string ContactId, long? MatterNumber, MatterArchivedCache ArchivedMatters)
    {
        var Result = (string.Empty, string.Empty);

        if (ContactId != null)
            if (MatterNumber != null)
            {
                if (ArchivedMatters.ById.TryGetValue((ContactId, MatterNumber.GetValueOrDefault()), null) != null)
                    Result = (GetMatterArchivedId((ContactId, MatterNumber.GetValueOrDefault())), MigrationDbContextTables.MatterPacket);
                else
                    Result = (GetMatterActiveId((ContactId, MatterNumber.GetValueOrDefault())), MigrationDbContextTables.MatterPacket);
            }
            else
                Result = (GetContactId(ContactId), MigrationDbContextTables.ContactPacket);

        return Result;
    }
    protected static string GetMatterActiveId((string ContactId, long MatterNumber) Id)
        => GetMatterActiveId(Id.ContactId, Id.MatterNumber);
    protected static string GetMatterActiveId(string ContactId, long MatterNumber)
        => Frame.AggregateId("MatterActive", ContactId, $"{MatterNumber}");
    protected static string GetMatterArchivedId((string ContactId, long MatterNumber) Id)
        => GetMatterArchivedId(Id.ContactId, Id.MatterNumber);
    protected static string GetMatterArchivedId(string ContactId, long MatterNumber)
        => Frame.AggregateId("MatterArchived", ContactId, $"{MatterNumber}");
    protected static string GetPracticeAreaId(long? Id)
        => "PracticeArea".PrefixId(Id);
    protected static string GetPracticeAreaIdFromArchivedMatter(string PracticeArea)
        => "PracticeAreaFromArchivedMatter".PrefixId(PracticeArea);
    protected static string GetRaceId(string Id)
        => "Race".PrefixId(Id);
    protected static string GetTimeEntryId(long? Id)
        => "TimeEntry".PrefixId(Id);
    protected static string GetTimeEntryTemplateId(long? Id)
        => "TimeEntryTemplate".PrefixId(Id);
    protected static string GetUserCategoryId(long? Id)
        => "UserCategory".PrefixId(Id);
    protected static string GetUserId(string Id)
        => "User".PrefixId(Id);
    protected static string GetStaticCustomFieldDefinitionId(string ParentType, string Definition)
        => Frame.AggregateId(ParentType, Definition);
    public static DateTime P4W_DefaultEndDate { get; } = DateTime.Parse("2100-01-01");
    /// <summary>
    /// Walks from a case item up through ParentId, inserting each item at the front, so the list
    /// runs from the outermost folder down to the given item. For example, item 7 with parent 3,
    /// whose parent 1 points to an id missing from the cache, yields [1, 3, 7]. The walk stops at
    /// an id not in the cache or at a repeated item, which ends parent cycles; an unknown starting
    /// id gives an empty list.
    /// </summary>
    internal static List<CaseItem> GetFolderStack(CaseItemCache Cache, long CaseItemId)
    {
        var Result = new LinkedList<CaseItem>();
        var Added = new HashSet<long>();

        var Id = CaseItemId;

        while (true)
        {
            var CaseItem = Cache.ById.TryGetValue(Id, null);

            if ((CaseItem == null) || !Added.Add(CaseItem.Id))
                break;

            Result.AddFirst(CaseItem);
            Id = CaseItem.ParentId;
        }

        return [.. Result];
    }
}
