/*
 * Base class for the extractor agents. Each agent streams every row of its legacy record type from
 * the shared LegacyDatabase. The static helpers turn legacy keys (user names, contact name type
 * and id, reference codes) into target ids by searching caches that the caller passes in. When a
 * search finds nothing, the helpers return the legacy key itself, so an unmatched key still yields
 * a non-empty id.
 */
namespace UniversalMigrator.Extract.Winvantage;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Reads the whole legacy set for TData. The agent args type is NoAgentArgs and the token is
    /// the only input, so no filter is applied here.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }

    public required LegacyDatabase LegacyDb { protected get; init; }

    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    /// <summary>
    /// Custom field keys for derived agents to use. The current invoice number has a second key,
    /// CustomField_CurrentInvoiceNumber_2.
    /// </summary>
    protected static string CustomField_SpouseDateOfBirth { get; } = "SpouseDob";
    protected static string CustomField_SpouseSSN { get; } = "SpouseSsn";
    protected static string CustomField_LegalName { get; } = "LegalName";
    protected static string CustomField_JobContact { get; } = "ContJob";
    protected static string CustomField_FeeType { get; } = "FeeType";
    protected static string CustomField_DateLastBilled { get; } = "DateLastBill";
    protected static string CustomField_DateDue { get; } = "DateDue";
    protected static string CustomField_DateLastPaid { get; } = "DateLastPaid";
    protected static string CustomField_DateBillStart { get; } = "BillDateStart";
    protected static string CustomField_DateBillStop { get; } = "BillDateStop";
    protected static string CustomField_CurrentInvoiceNumber { get; } = "BillInvoicedNum";
    protected static string CustomField_CurrentInvoiceNumber_2 { get; } = "CaseBill_Num";
    protected static string CustomField_NextInvoiceNumber { get; } = "BillInvoiceNum";
    protected static string CustomField_BillFrequency { get; } = "BillPeriod";
    protected static string CustomField_BillStyle { get; } = "BillStyle";

    /// <summary>
    /// Two lookups run in turn, and the later one wins. A staff entry in NameCache gives an
    /// aggregate id built from its Id and "4". A match in UserCache then overrides that with the
    /// user's Id. With neither match, the user name itself is returned, or "" for null or empty.
    /// </summary>
    protected static string GetUserIdByUserName(string UserName, UserCache_ByUserName UserCache, ContactIdLookUpCache_ByContactId NameCache)
    {
        string userId = UserName;

        if (userId.IsNullOrEmpty())
        {
            userId = "";
        }

        var find = NameCache.ByIds[new ValueTuple<string, string>(NameTypes.Staff ?? "", UserName ?? "")].FirstOrDefault();

        if (find is object)
        {
            userId = Frame.AggregateId($"{find.Id}", "4");
        }

        var find2 = UserCache.ByIds[UserName].FirstOrDefault();

        if (find2 is object)
        {
            userId = $"{find2.Id}";
        }

        return userId;
    }

    /// <summary>
    /// The fallback is the aggregate of NameType and NameId whenever NameId has text. The cache is
    /// searched only when both parts pass IsNotBlank, and a hit replaces the fallback with the
    /// contact's Id.
    /// </summary>
    protected static string GetContactIdByContactId(string NameType, string NameId, ContactIdLookUpCache_ByContactId Cache)
    {
        string idOrDefault = "";
        if (NameId.IsNotNullOrEmpty()) { idOrDefault = Frame.AggregateId(NameType, NameId); }

        if (NameType.IsNotBlank() && NameId.IsNotBlank())
        {
            var find = Cache.ByIds[new ValueTuple<string, string>(NameType, NameId)].FirstOrDefault();

            if (find is object)
            {
                idOrDefault = $"{find.Id}";
            }
        }
        return idOrDefault;
    }
    /// <summary>
    /// A code such as "M-100" with no cached matter comes back unchanged. A cached one returns the
    /// matter's Id, and a null or empty code returns "".
    /// </summary>
    protected static string GetMatterIdByReferenceCode(string ReferenceCode, MatterCache_ByReferenceCode Cache)
    {

        var idOrDefault = ReferenceCode.IsNullOrEmpty() ? "" : ReferenceCode;
        if (ReferenceCode.IsNotBlank())
        {
            Legacy.Matter? find = Cache.ByIds[ReferenceCode].FirstOrDefault();

            if (find is object)
            {
                idOrDefault = $"{find.Id}";
            }
        }

        return idOrDefault;
    }
    /// <summary>
    /// Follows the same fallback rules as GetMatterIdByReferenceCode, but searches calendar
    /// categories.
    /// </summary>
    protected static string GetCalendarCategoryByReferenceCode(string ReferenceCode, CalendarCategoryCache_ByReferenceCode Cache)
    {

        var idOrDefault = ReferenceCode.IsNullOrEmpty() ? "" : ReferenceCode;
        if (ReferenceCode.IsNotBlank())
        {
            CalendarEntryCategory? find = Cache.ByIds[ReferenceCode].FirstOrDefault();

            if (find is object)
            {
                idOrDefault = $"{find.Id}";
            }
        }

        return idOrDefault;
    }
}
