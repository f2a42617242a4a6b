/*
 * Serves as the shared base for agents that read one legacy record type from LegacyDatabase and
 * map its keys onto migration tables. GetItemsAsync hands the enumeration of TData to the
 * query-extractor pipeline. The static helpers turn legacy Ids into table-scoped Ids by passing a
 * table kind and the Id to Frame.PrefixId. Several helpers first resolve an Id through a cache,
 * such as a client or court to its contact, and fall back when the lookup fails. GetParent_ById
 * reads a two-character code at the start of an Id to pick the parent table kind, using the code
 * properties at the end of the class.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

/// <summary>
/// TData is the legacy record type listed from the database, TOptions must be a reference type, and
/// the agent takes no extra arguments (NoAgentArgs).
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// This is required at initialization and readable only by derived agents. GetItemsAsync reads
    /// from it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }

    /// <summary>
    /// Like LegacyDb, this must be set at initialization and is visible only to derived agents.
    /// </summary>
    public required UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    /// <summary>
    /// Returns LegacyDb's async enumeration of TData as is, passing the cancellation token through.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
        LegacyDb.ListAsync<TData>(Token);

    /// <summary>
    /// This uses the same table kind as GetBankAccountId, so both give the same result for the same
    /// Id.
    /// </summary>
    protected static string GetAccountId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.BankAccountPacket,
            Id
        );

    protected static string GetAddressPhoneId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.PhoneAddressPacket,
            Id
        );

    protected static string GetAddressPostalId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.PostalAddressPacket,
            Id
        );

    /// <summary>
    /// This uses the same postal-address table kind as GetAddressPostalId, so the two produce
    /// identical Ids for the same input.
    /// </summary>
    protected static string GetAddressPostal_2Id(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.PostalAddressPacket,
            Id
        );

    protected static string GetBankAccountId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.BankAccountPacket,
            Id
        );

    protected static string GetCalendarEntryId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.CalendarEntryPacket,
            Id
        );

    protected static string GetCalendarCategoryId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.CalendarCategoryPacket,
            Id
        );

    protected static string GetChartOfAccountId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.AccountCategoryPacket,
            Id
        );

    /// <summary>
    /// Clients, contacts and courts all use ContactPacket, so GetClientId, GetContactId and
    /// GetCourtId give the same result for the same input.
    /// </summary>
    protected static string GetClientId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.ContactPacket,
            Id
        );

    protected static string GetContactId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.ContactPacket,
            Id
        );

    /// <summary>
    /// Resolves a client to its contact. When the client is cached and has a ContactId, the
    /// contact's prefixed Id is returned; otherwise ClientId comes back unchanged and unprefixed.
    /// Example: client "C7" cached with ContactId "K9" gives GetContactId("K9"), while an uncached
    /// "C8" gives "C8".
    /// </summary>
    protected static string GetContactId_ByClientId(
        ClientCache Clients,
        string ClientId
    )
    {
        var resultId = ClientId;

        // The null-conditional call yields null when ById is null, and null == true is false, so a
        // missing dictionary behaves like a failed lookup.
        if (
            Clients.ById?.TryGetValue(
                ClientId,
                out var client
            ) == true
            &&
            client.ContactId is string ContactId
        )
        {
            resultId = GetContactId(ContactId);
        }

        return resultId;
    }

    /// <summary>
    /// This follows the same rules as GetContactId_ByClientId, but against the court cache. A court
    /// that cannot be resolved returns the raw CourtId, unprefixed.
    /// </summary>
    protected static string GetContactId_ByCourtId(
        CourtCache Courts,
        string CourtId
    )
    {
        var resultId = CourtId;

        if (
            Courts.ById?.TryGetValue(
                CourtId,
                out var court
            ) == true
            &&
            court.ContactId is string ContactId
        )
        {
            resultId = GetContactId(ContactId);
        }

        return resultId;
    }

    /// <summary>
    /// Unlike the client and court lookups, the result here is always prefixed as a contact. A
    /// failed lookup, a null ById, or a null item.ContactId all leave ContactId null before the
    /// fallback below.
    /// </summary>
    protected static string GetContactId_ByContactReferralId(
        ContactReferralCache Cache,
        string Id
    )
    {
        var ContactId = Cache.ById?.TryGetValue(
            Id,
            out var item
        ) == true
            ? item.ContactId
            : null;

        // A null ContactId is replaced by the DN code, so an unresolved referral yields
        // GetContactId("DN").
        ContactId ??= Agent<TData, TOptions>.Custom_Contact_DateOfN;

        return GetContactId(ContactId);
    }

    protected static string GetContactCategoryId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.ContactCategoryPacket,
            Id
        );

    /// <summary>
    /// Takes the first cached entry for the reference code and returns its Id prefixed as a contact
    /// category. When there are no entries for that code, the reference code itself is returned
    /// unprefixed.
    /// </summary>
    protected static string GetContactCategoryId_ByReferenceCode(
        ContactCategoryCache_ByReferenceCode Cache,
        string ReferenceCode
    )
    {
        var resultId = ReferenceCode;

        // Only the first entry is used, so when several entries share one code, the first one
        // decides the result.
        var cacheEntries = Cache.ByIds[ReferenceCode];

        if (cacheEntries.FirstOrDefault() is { } entity)
        {
            resultId = GetContactCategoryId(entity
                .Id
            );
        }

        return resultId;
    }

    protected static string GetCourtId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.ContactPacket,
            Id
        );

    /// <summary>
    /// Debtor kinds are keyed under DefaultCategory.
    /// </summary>
    protected static string GetDebtorKindId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.DefaultCategory,
            Id
        );

    /// <summary>
    /// Filing and judgment fees share MatterInvoicingActivityPacket, so the same Id gives the same
    /// result from either helper.
    /// </summary>
    protected static string GetFeeFilingId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.MatterInvoicingActivityPacket,
            Id
        );

    protected static string GetFeeJudgmentId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.MatterInvoicingActivityPacket,
            Id
        );

    protected static string GetHistoryId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.MatterWorkEntryPacket,
            Id
        );

    protected static string GetInvoiceId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.InvoicePacket,
            Id
        );

    protected static string GetJournalId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.JournalPacket,
            Id
        );

    protected static string GetMatterId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.MatterPacket,
            Id
        );

    /// <summary>
    /// Both matter custom-field helpers use CustomFieldValuePacket; GetParent_ById chooses between
    /// them by code.
    /// </summary>
    protected static string GetMatterBankruptcyId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.CustomFieldValuePacket,
            Id
        );

    protected static string GetMatterJmtDateId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.CustomFieldValuePacket,
            Id
        );

    protected static string GetMatterParticipantId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.MatterContactPacket,
            Id
        );

    /// <summary>
    /// Participant roles are keyed under ContactCategoryPacket, the same table kind
    /// GetContactCategoryId uses.
    /// </summary>
    protected static string GetMatterParticipantRolesId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.ContactCategoryPacket,
            Id
        );

    /// <summary>
    /// This returns a description, not an Id. The result is the first cached entry's Description
    /// for the code, or the reference code itself when there are no entries.
    /// </summary>
    protected static string GetMatterParticipantRolesDescription_ByReferenceCode(
        MatterParticipantRolesCache_ByReferenceCode Cache,
        string ReferenceCode
    )
    {
        var resultId = ReferenceCode;

        var cacheEntries = Cache.ByIds[ReferenceCode];

        if (cacheEntries.FirstOrDefault() is { } entity)
        {
            resultId = entity.Description;
        }

        return resultId;
    }

    protected static string GetMatterStageId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.MatterStagePacket,
            Id
        );

    protected static string GetRateClassId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.RateClassPacket,
            Id
        );

    /// <summary>
    /// Here the caller supplies the table kind, for example a ParentType returned by
    /// GetParent_ById.
    /// </summary>
    protected static string GetStaticCustomFieldIdId(
        string ParentType,
        string Subject
    ) =>
        Frame.PrefixId(
            ParentType,
            Subject
        );

    protected static string GetTrustBalanceId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.TrustBalancePacket,
            Id
        );

    protected static string GetUserId(
        string Id
    ) =>
        Frame.PrefixId(
            MigrationDbContextTables.UserPacket,
            Id
        );

    /// <summary>
    /// Classifies an Id by its first two characters and returns a table kind with the Id keyed
    /// under it. The whole Id, code included, is passed on: "CD123" gives (MatterPacket,
    /// GetMatterId("CD123")). An Id shorter than two characters is used whole, so "" or "X" match
    /// no code and reach the default. A null Id throws on Length.
    /// </summary>
    protected static (
        string ParentType,
        string ParentId
        )
        GetParent_ById(
            string Id,
            ClientCache Clients
        )
    {
        var ParentId_Prefix = Id.Length >= 2 ? Id[..2] : Id;

        // Guards are tested from top to bottom and the first match wins. Since all the codes
        // differ, the order only matters if one code is changed to equal another.
        switch (ParentId_Prefix)
        {
            // Unlike the cases that always prefix, this case returns the raw Id unprefixed when
            // the client or its ContactId is missing.
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Contact_Court_Code:
                return (
                    MigrationDbContextTables.ContactPacket,
                    GetContactId_ByClientId(
                        Clients,
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Contact_Court_Department:
                return (
                    MigrationDbContextTables.MatterPacket,
                    GetMatterId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Contact_DateOfN:
                return (
                    MigrationDbContextTables.RateClassPacket,
                    GetRateClassId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Contact_LicenseNumber1:
                return (
                    MigrationDbContextTables.UserPacket,
                    GetUserId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Contact_LicenseNumber2:
                return (
                    MigrationDbContextTables.ContactPacket,
                    GetContactId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Contact_OptOut:
                return (
                    MigrationDbContextTables.ContactCategoryPacket,
                    GetContactCategoryId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Contact_Salutation:
                return (
                    MigrationDbContextTables.PostalAddressPacket,
                    GetAddressPostalId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Matter_BankruptcyHearingDate:
                return (
                    MigrationDbContextTables.PhoneAddressPacket,
                    GetAddressPhoneId(
                        Id
                    )
                );
            // Like the other cases, this Id is returned with its table prefix. Callers get the
            // custom-field key paired with the custom-field table kind.
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Matter_BankruptcyLocation:
                return (
                    MigrationDbContextTables.CustomFieldValuePacket,
                    GetMatterBankruptcyId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Matter_BankruptcyStatus:
                return (
                    MigrationDbContextTables.MatterStagePacket,
                    GetMatterStageId(
                        Id
                    )
                );
            case var _ when ParentId_Prefix == Agent<TData, TOptions>.Custom_Matter_BeginDate:
                return (
                    MigrationDbContextTables.CustomFieldValuePacket,
                    GetMatterJmtDateId(
                        Id
                    )
                );
            // An unrecognised code is tagged UnmappedEntityPacket, and the Id is returned as is,
            // without a prefix.
            default:
                return (
                    MigrationDbContextTables.UnmappedEntityPacket,
                    Id
                );
        }
    }

    /// <summary>
    /// Each code is exactly two characters because GetParent_ById compares codes against a
    /// two-character slice, so a longer code could never match. Static members of a generic class
    /// exist once per constructed Agent type, but every copy holds the same value.
    /// </summary>
    protected static string Custom_Contact_Court_Code { get; } = "CU";
    protected static string Custom_Contact_Court_Department { get; } = "CD";
    /// <summary>
    /// Besides its role as a parent code, DN is the fallback contact Id in
    /// GetContactId_ByContactReferralId.
    /// </summary>
    protected static string Custom_Contact_DateOfN { get; } = "DN";
    protected static string Custom_Contact_LicenseNumber1 { get; } = "L1";
    protected static string Custom_Contact_LicenseNumber2 { get; } = "L2";
    protected static string Custom_Contact_OptOut { get; } = "OP";
    protected static string Custom_Contact_Salutation { get; } = "SA";
    protected static string Custom_Matter_BankruptcyHearingDate { get; } = "BH";
    protected static string Custom_Matter_BankruptcyLocation { get; } = "BL";
    protected static string Custom_Matter_BankruptcyStatus { get; } = "BS";
    protected static string Custom_Matter_BeginDate { get; } = "BD";
    protected static string Custom_Matter_CurrentDate { get; } = "CY";
    protected static string Custom_Matter_District { get; } = "DT";
    protected static string Custom_Matter_Division { get; } = "DV";
    protected static string Custom_Matter_JmtDate { get; } = "JD";
    protected static string PracticeArea_Bankruptcy { get; } = "BN";
    protected static string PracticeArea_DebtCollection { get; } = "IT";
    protected static string FeeFillingCosts { get; } = "CF";
    protected static string FeeFillingFees { get; } = "FF";
    protected static string FeeFillingInterest { get; } = "IR";
    protected static string FeeFillingOther { get; } = "OT";
    protected static string FeeFillingPrincipal { get; } = "PR";
    protected static string FeeJudgmentCosts { get; } = "CJ";
    protected static string FeeJudgmentFees { get; } = "FJ";
    protected static string FeeJudgmentInterest { get; } = "IJ";
    protected static string FeeJudgmentOther { get; } = "OJ";
    protected static string FeeJudgmentPrincipal { get; } = "PJ";
}
