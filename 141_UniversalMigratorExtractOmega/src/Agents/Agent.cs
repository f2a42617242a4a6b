/*
 * Base class for agents that stream rows of one legacy type from LegacyDb and turn them into
 * target packets. Subclasses override ConvertItemAsync, and may replace GetItemsAsync. The static
 * helpers build target identifiers by joining an entity name with a source key through PrefixId or
 * AggregateId. Agents use the same helper for the same entity, so packets produced by different
 * agents point at each other by identical ids. The cache lookups fall back to "MISSING_DATA" or 0
 * when no matching record exists.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Omega.Legacy;
using static UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Extract.Omega.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Required at initialization and visible only to subclasses; the default GetItemsAsync reads
    /// from it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }

    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    /// <summary>
    /// Streams every TData row the legacy database lists, passing Token through so a cancelled run
    /// stops reading.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }

    protected static string GetUserId(string? Id)
    {
        return PrefixId("User", Id);
    }

    protected static string GetAttorneyId(long? Id)
    {
        return PrefixId("Attorney", Id);
    }

    protected static string GetAttorneyId(string? Id)
    {
        return PrefixId("Attorney", Id);
    }

    /// <summary>
    /// Returns the Id of the first entry the cache yields for FileId, or "MISSING_DATA" when there
    /// is no entry or its Id is null.
    /// </summary>
    protected static string GetMatterId_ByFixedMatterId(long? FileId, UserCache_ByFixedMatterId MatterLookupCache)
    {
        var MatterId = "MISSING_DATA";

        var Lookup = MatterLookupCache.ByIds
            .TryGetValue(FileId)
            .FirstOrDefault();

        if (Lookup != null)
        {
            MatterId = Lookup?.Id ?? "MISSING_DATA";
        }

        return MatterId;
    }

    /// <summary>
    /// Returns the ContactId of the first client the cache yields for FileId, or 0 when none is
    /// found.
    /// </summary>
    protected static long GetContactId_ByClientId(long? FileId, ContactClientCache_ByClientId ContactClientCache_ByClientId)
    {
        var ContactId = 0L;

        var ContactClient = ContactClientCache_ByClientId
            .ByIds[FileId]
            .FirstOrDefault();

        if (ContactClient != null)
        {
            ContactId = ContactClient.ContactId;
        }

        return ContactId;
    }

    /// <summary>
    /// Same pattern as the client lookup, but returns the contact's own Id, with 0 as the fallback.
    /// </summary>
    protected static long GetContactId_ByAddressId(long? FileId, ContactCache_ByAddressId ContactAddressPostalCache_ByAddressId)
    {
        var ContactId = 0L;

        var Contact = ContactAddressPostalCache_ByAddressId.ByIds[FileId].FirstOrDefault();

        if (Contact != null)
        {
            ContactId = Contact.Id;
        }

        return ContactId;
    }

    protected static string GetCalendarEntryId(string Id)
    {
        return PrefixId("CalendarEntry", Id);
    }

    /// <summary>
    /// Unlike the other helpers, this adds no prefix: 42 gives "42", and null gives an empty
    /// string.
    /// </summary>
    protected static string GetMatterId(long? Id)
    {
        return $"{Id}";
    }

    protected static string GetCalendarEntryCategoryId(string Id)
    {
        return PrefixId("CalendarEntryCategory", Id);
    }

    protected static string DocumentCategoryBills { get; } = "Bills";

    protected static string PostalAddress_TableName1 { get; } = "PostalAddress1";

    protected static string Custom_Contact_IsPersonal { get; } = "Is Personal";

    protected static string Custom_Contact_EngagementLetter { get; } = "Engagement Letter";

    protected static string Custom_Contact_Salary { get; } = "Salary";

    /// <summary>
    /// The field definition id joins "Matter" with the field's display name, so the name doubles as
    /// the key.
    /// </summary>
    protected static string GetCustom_Matter_CheckedOutByUserId()
    {
        return AggregateId("Matter", Custom_Matter_CheckedOutByUser);
    }

    protected static string GetCustom_Matter_CheckedOutBoxNumber()
    {
        return AggregateId("Matter", Custom_Matter_CheckedOutBoxNumber);
    }

    protected static string Custom_Matter_CheckedOutByUser { get; } = "Checked Out By User";

    protected static string Custom_Matter_CheckedOutBoxNumber { get; } = "Checked Out Box Number";

    /// <summary>
    /// Value ids nest the definition id as their prefix, which ties each stored value to the field
    /// it belongs to.
    /// </summary>
    protected static string GetCustom_Matter_CheckOutBoxNumberValueId(string Id)
    {
        return PrefixId(GetCustom_Matter_CheckedOutBoxNumber(), Id);
    }

    /// <summary>
    /// The location preset id joins "Matter" with the matter packet table name, not with a display
    /// name.
    /// </summary>
    protected static string GetCustomFieldPresetMatterLocationId()
    {
        return AggregateId("Matter", MigrationDbContextTables.MatterPacket);
    }

    protected static string GetCustomFieldPresetMatterLocationValueId(string Id)
    {
        return PrefixId(GetCustomFieldPresetMatterLocationId(), Id);
    }

    protected static string GetBankAccountId(long? Id)
    {
        return PrefixId("BankAccount", Id);
    }

    protected static string GetTrustTransactionId(string Id)
    {
        return PrefixId("TrustTransaction", Id);
    }

    protected static string GetMatterNoteId(string Id)
    {
        return PrefixId("MatterNote", Id);
    }

    protected static string GetTagActivityCodeId(string Id)
    {
        return PrefixId("TagActivityCode", Id);
    }

    protected static string GetTagTaskCodeId(string Id)
    {
        return PrefixId("TagTaskCode", Id);
    }

    protected static string Activity_BilledNoInvoiceId { get; } = "BilledNoInvoice";

    /// <summary>
    /// The invoice id is part of the key, so one activity id billed on two invoices yields two
    /// distinct ids.
    /// </summary>
    protected static string GetExpenseActivityId(long ExpenseActivityId, string InvoiceId)
    {
        return AggregateId("ExpenseActivity", $"{ExpenseActivityId}", InvoiceId);
    }

    /// <summary>
    /// Built the same way as expense ids but with the "TimeActivity" prefix, so the two kinds never
    /// collide.
    /// </summary>
    protected static string GetTimeActivityId(long ExpenseActivityId, string InvoiceId)
    {
        return AggregateId("TimeActivity", $"{ExpenseActivityId}", InvoiceId);
    }
}
