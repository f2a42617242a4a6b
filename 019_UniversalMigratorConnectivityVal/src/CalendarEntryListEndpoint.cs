/*
 * Lists calendar entries for a set of staff over a period by handing the period to a concurrent
 * date-range walker. The required From, Till and staff properties become a request record.
 * GetConcurrentQuery turns that record's dates into the walker's range and installs a callback.
 * For each sub-range page, the callback copies the request with that page's bounds and calls
 * GetPageAsync. GetPageAsync posts the request as JSON and flattens the grouped appointments in
 * the response into one array. The request record writes its own display text.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// A calendar entry list.
/// </summary>
public class CalendarEntryListEndpoint
    : ListEndpoint<CalendarEntryListJson>
{
    /// <summary>
    /// Staff members to include in the query.
    /// </summary>
    public required ImmutableArray<String> StaffIds
    {
        get;
        init;
    }

    /// <summary>
    /// Date from.
    /// </summary>
    public required DateTimeOffset Date_From
    {
        get;
        init;
    }

    /// <summary>
    /// Date till.
    /// </summary>
    public required DateTimeOffset Date_Till
    {
        get;
        init;
    }

    protected override String ListUriFragment()
    {
        return "/CalendarEntry/ListInPeriod";
    }

    public override IAsyncEnumerable<CalendarEntryListJson> ListAsync(CancellationToken Token)
    {
        // Items come from the walker built from this endpoint's properties, so StaffIds, Date_From
        // and Date_Till must be set before listing.
        return GetConcurrentQuery().AsItems(Token);
    }

    public ConcurrentDateRangeWalker<CalendarEntryListJson> GetConcurrentQuery()
    {
        // The offsets are converted to UTC, so an input of 09:00 at +02:00 is sent as 07:00 UTC.
        CalendarEntryListRequestJson Input = new()
        {
            StartDate = Date_From.UtcDateTime,
            EndDate = Date_Till.UtcDateTime,
            ListStaff = StaffIds
        };
        return GetConcurrentQuery(Input);
    }
    public ConcurrentDateRangeWalker<CalendarEntryListJson> GetConcurrentQuery(CalendarEntryListRequestJson Input)
    {
        DateRange? Range = new DateRange()
        {
            From = Input.StartDate,
            Till = Input.EndDate,
        };
        ConcurrentDateRangeWalker<CalendarEntryListJson, String> Output= new ConcurrentDateRangeWalker<CalendarEntryListJson, String>();
        Output.Range = Range;
        // The walker invokes this once per sub-range it produces; each call reuses the outer
        // request's staff list but replaces its dates with the page bounds.
        Output.GetPageAsync = async (Request) =>
        {
            CalendarEntryListRequestJson Inner = new()
            {
                StartDate = Request.Page.From.UtcDateTime,
                EndDate = Request.Page.Till.UtcDateTime,
                ListStaff = Input.ListStaff
            };
            // The page's cancellation token is forwarded so a cancelled walk stops in-flight
            // requests.
            ImmutableArray<CalendarEntryListJson> Values= await GetPageAsync(Inner, Request.Token);
            return new GetPageResponse<CalendarEntryListJson>()
            {
                Values = Values
            };
        };
        return Output;
    }

    public async Task<ImmutableArray<CalendarEntryListJson>> GetPageAsync(CalendarEntryListRequestJson Input,CancellationToken Token=default)
    {
        String Uri = AbsoluteUri(ListUriFragment());

        // The query is a POST with the request record as the JSON body, sent through the
        // authenticated builder.
        IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpPost().Uri(Uri).JsonContent(Input);

        // A null response or missing Appointments yields an empty array. Otherwise the nested
        // lists are flattened and only the first entry per Id is kept, so [[A,B],[B,C]] becomes
        // A,B,C. This only removes duplicates within one call, not across separate pages.
        ImmutableArray <CalendarEntryListJson> Values= ((await GetJsonAsync<CalendarEntryListResponseJson>(null, Builder, Token))?.Appointments?.Values).
            EmptyIfNull().
            SelectMany(X => X.EmptyIfNull()).
            GroupBy(X=>X.Id).
            Select(X=> X.First()).
            ToImmutableArray();
        return Values;
    }
}

/// <summary>
/// Calendar entry list request to valravik.
/// </summary>
public record CalendarEntryListRequestJson
        : DisplayRecord
{
    private readonly DateTime f_EndDate;

    private readonly DateTime f_StartDate;

    /// <summary>
    /// Starting from Empty rather than the default array means ListStaff is usable even when the
    /// initialiser omits it.
    /// </summary>
    private readonly ImmutableArray<String> f_ListStaff = ImmutableArray<String>.Empty;

    public DateTime EndDate
    {
        get => f_EndDate;
        init => f_EndDate = value;
    }

    public DateTime StartDate
    {
        get => f_StartDate;
        init => f_StartDate = value;
    }

    public ImmutableArray<String> ListStaff
    {
        get => f_ListStaff;
        init => f_ListStaff = value;
    }

    /// <summary>
    /// Mirrors the compiler-generated record format, giving for example
    /// "CalendarEntryListRequestJson { EndDate = …, StartDate = …, ListStaff = … }".
    /// </summary>
    public override String ToString()
    {
        System.Text.StringBuilder Builder = new System.Text.StringBuilder();

        Builder.Append("CalendarEntryListRequestJson");
        Builder.Append(" { ");
        if (PrintMembers(Builder))
            Builder.Append(' ');
        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// Appends the base record's members first, with a separating comma only if the base wrote
    /// something. It always returns true, so ToString always adds the space before the closing
    /// brace.
    /// </summary>
    protected override Boolean PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(EndDate));
        builder.Append(" = ");
        builder.Append(EndDate.ToString());

        builder.Append(", ");
        builder.Append(nameof(StartDate));
        builder.Append(" = ");
        builder.Append(StartDate.ToString());

        builder.Append(", ");
        builder.Append(nameof(ListStaff));
        builder.Append(" = ");
        builder.Append(ListStaff.ToString());

        return true;
    }
}
