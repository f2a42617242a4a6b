/*
 * Defines the CSV queries and keyed caches that feed legacy extraction, plus caches over legacy
 * database tables. CSV rows come from a CsvSource; note and phone rows are keyed by a Guid taken
 * from their file name. InvoicePaymentCache and MatterParticipantCache build secondary lookups
 * after their base load. Contact Outlook items are grouped by shared item id, and each group is
 * merged into one ContactAggregateItem.
 */
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Data.Extract;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;



/// <summary>
/// Yields every row of TData that Source lists; Source must be set at construction.
/// </summary>
internal abstract class CsvQuery<TData> : AsyncQuery<TData>
{
    public required CsvSource Source
    {
        protected get;
        init;
    }

    protected override IAsyncEnumerable<TData> GetValuesAsync(CancellationToken Token)
    {
        return Source.ListAsync<TData>(Token);
    }
}

internal class DocumentCsvQuery : CsvQuery<DocumentCsv>
{
    /// <summary>
    /// DistinctBy keeps only the first row seen for each Path, so later rows with the same path are
    /// dropped.
    /// </summary>
    protected override IAsyncEnumerable<DocumentCsv> GetValuesAsync(CancellationToken Token)
    {
        return base.GetValuesAsync(Token)
        .DistinctBy(x => x.Path);
    }
}

internal class NoteCsvQuery : CsvQuery<NoteCsv>;



internal class NoteCsvCache : AsyncDictionary<Guid, NoteCsv, NoteCsv>.FromQuery<NoteCsvQuery>
{
    /// <summary>
    /// Takes the last non-empty path segment and strips every case-insensitive occurrence of the
    /// storage id and ".csv" anywhere in it. The rest is parsed as a Guid. A name that does not
    /// parse yields Guid.Empty.
    /// </summary>
    protected override Guid GetId(NoteCsv Input)
    {
        return Input.Path.
        SplitPath(StringSplitOptions.RemoveEmptyEntries).
        TakeLast(1).
        Coalesce().
        Replace(StorageExtensions.StorageId, "", StringComparison.InvariantCultureIgnoreCase).
        Replace(".csv", "", StringComparison.InvariantCultureIgnoreCase).
        Parse().
        AsGuid().
        TryGetValue() ?? Guid.Empty;
    }
}




internal class PhoneCsvQuery : CsvQuery<PhoneCsv>;
internal class PhoneCsvCache : AsyncDictionary<Guid, PhoneCsv, PhoneCsv>.FromQuery<PhoneCsvQuery>
{
    /// <summary>
    /// Derives the key from the file name in the same way as NoteCsvCache.GetId; an unparsable name
    /// gives Guid.Empty.
    /// </summary>
    protected override Guid GetId(PhoneCsv Input)
    {
        return Input.Path.
        SplitPath(StringSplitOptions.RemoveEmptyEntries).
        TakeLast(1).
        Coalesce().
        Replace(StorageExtensions.StorageId, "", StringComparison.InvariantCultureIgnoreCase).
        Replace(".csv", "", StringComparison.InvariantCultureIgnoreCase).
        Parse().
        AsGuid().
        TryGetValue() ?? Guid.Empty;
    }
}

internal abstract class Cache<TData> : LegacyDatabaseDictionary<LegacyDatabase, Guid, TData>;

internal class ContactOutlookItemCache : Cache<ContactOutlookItem>;
internal class ExpenseActivityTemplateCache : Cache<ExpenseActivityTemplate>;
internal class InvoiceCache : Cache<Invoice>;
internal class MatterParticipantRoleCache : Cache<MatterParticipatingContactRole>;
internal class MatterStageCache : Cache<MatterStage>;
internal class TimeActivityTemplateCache : Cache<TimeActivityTemplate>;
internal class DocumentItemCache : Cache<DocumentItem>;

internal class InvoicePaymentCache : Cache<InvoicePayment>
{
    /// <summary>
    /// Starts as an empty lookup, so reads before initialization find no payments rather than null.
    /// </summary>
    public ILookup<Guid?, InvoicePayment> ByInvoiceId { get; private set; } = ILookups<Guid?, InvoicePayment>.Empty;

    protected override async Task InitializeAsync()
    {
        // The base load must finish first, because Values is only read after it completes.
        await base.InitializeAsync();
        // Payments without an invoice id are grouped under the null key.
        ByInvoiceId = Values.ToLookup(x => x.InvoiceId);
    }
}
internal class MatterParticipantCache : Cache<MatterParticipatingContact>
{
    public ILookup<Guid?, MatterParticipatingContact> ClientsByMatterId { get; private set; } = ILookups<Guid?, MatterParticipatingContact>.Empty;

    protected override async Task InitializeAsync()
    {
        await base.InitializeAsync();
        // Only primary clients are indexed; other participants of a matter are absent from this
        // lookup.
        ClientsByMatterId = Values
        .Where(x => x.IsPrimaryClient)
        .ToLookup(x => x.MatterId);
    }

}

internal class ContactOutlookItemBySharedItemId : AsyncLookup<Guid, ContactOutlookItem>
{
    public required ContactOutlookItemCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Items are grouped by SharedItemId, so several Outlook items can share one key.
    /// </summary>
    protected override Guid GetId(ContactOutlookItem Input) => Input.SharedItemId;

    protected override IAsyncEnumerable<ContactOutlookItem> GetValuesAsync() => Cache;
}
internal class ContactAggregateItemCache : AsyncDictionary<Guid, ContactAggregateItem>
{
    public required ContactOutlookItemBySharedItemId Cache
    {
        protected get;
        init;
    }


    protected override async IAsyncEnumerable<ContactAggregateItem> GetValuesAsync()
    {
        // Each group gets two orderings. "updated" is ascending by creation time, so its first
        // item is the earliest created. "created" is descending by update time, so its first item
        // is the latest updated. Example: B (created 1, updated 3) and A (created 5, updated 9)
        // take Created_At_Utc and Created_By from B, and names and Updated_At_Utc from A.
        foreach ((Guid Id, IEnumerable<ContactOutlookItem> group) in Cache.ByIds)
        {
            List<ContactOutlookItem> updated = [.. group.OrderBy(x => x.Created_At_Utc)];
            List<ContactOutlookItem> created = [.. group.OrderByDescending(x => x.Updated_At_Utc)];

            ContactOutlookItem firstUpdated = updated.First();
            ContactOutlookItem firstCreated = created.First();

            yield return new()
            {
                Id = Id,
                DisplayName = firstCreated.DisplayName,
                DisplayText = firstCreated.DisplayText,
                Created_At_Utc = firstUpdated.Created_At_Utc,
                Updated_At_Utc = firstCreated.Updated_At_Utc,
                Created_By = firstUpdated.Created_By,
                Updated_By = firstCreated.Updated_By,
                Company = firstCreated.Company,
                IsCompany = firstCreated.IsCompany,
                FirstName = firstCreated.FirstName,
                MiddleName = firstCreated.MiddleName,
                LastName = firstCreated.LastName,
                Addresses = [.. created.Select(x => x.Address).WhereIsNotBlank().Distinct(StringComparer.InvariantCultureIgnoreCase)],
                Emails =
                [
                    .. new List<string>
                    {
                        // The three email columns of every item are gathered, then blank values
                        // and case-insensitive duplicates are removed.
                        created.Select(x => x.Email1),
                        created.Select(x => x.Email2),
                        created.Select(x => x.Email3)
                    }
                    .WhereIsNotBlank().Distinct(StringComparer.InvariantCultureIgnoreCase)
                ],
                PrimaryPhone =
                [
                    .. created.Select(x => x.PrimaryPhone)
                    .WhereIsNotBlank().Distinct(StringComparer.InvariantCultureIgnoreCase)
                ],
                PrimaryFax =
                [
                    .. created.Select(x => x.PrimaryFax)
                    .WhereIsNotBlank().Distinct(StringComparer.InvariantCultureIgnoreCase)
                ],
                DisplayNumbers =
                [
                    .. created.Select(x => x.DisplayNumber)
                    .WhereIsNotBlank().Distinct(StringComparer.InvariantCultureIgnoreCase)
                ],
                Items = updated.ToImmutableDictionary(x => x.Id)
            };
        }
    }
}
