/*
 * Keeps a cache in step with a remote endpoint by asking for items updated since a watermark,
 * carrying the watermark and a short query history from one SynchronizeAsync call to the next in
 * Last_Result. Each run pages through matching items and raises the watermark to the newest
 * Updated_At seen. A first run, where the watermark is MinValue, also collects every returned id
 * so that cached keys absent from the result can be run through the id search. A two-entry history
 * decides when the watermark is nudged forward by one second.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Caching.Operations;

public class UpdatedSinceSynchronizer<TKey, TJson, TStorage>
    : Synchronizer<TKey, TJson, TStorage>
    where TJson : JsonBase<TKey, TJson>
    where TStorage : StorageBase<TKey, TJson>, new()
{
    /// <summary>
    /// Starts with a default watermark, which equals DateTimeOffset.MinValue, so the first
    /// SynchronizeAsync call takes the full-scan and purge path.
    /// </summary>
    protected SynchronizeResult Last_Result { get; private set; } = new();

    public UpdatedSinceSynchronizer(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint)
        : base(CachedEndpoint) { }

    public override SynchronizationScope Scope => SynchronizationScope.AddUpdate;

    public override async Task SynchronizeAsync(CancellationToken Token)
    {
        SynchronizeResult Result = await SynchronizeUpdatedSinceAsync(
            Last_Result.Next_Updated_Since,
            Last_Result.History
        );
        // Last_Result is replaced only after the run finishes, so a run that throws leaves the
        // previous watermark and history in place.
        Last_Result = Result;
    }

    protected Task<SynchronizeResult> SynchronizeUpdatedSinceAsync(
        DateTimeOffset? Updated_Since = null,
        ImmutableList<HistoryRecord>? History = null,
        CancellationToken Token = default
    ) => SynchronizeUpdatedSinceAsync(Updated_Since ?? DateTimeOffset.MinValue, History ?? [], Token);

    private async Task<SynchronizeResult> SynchronizeUpdatedSinceAsync(
        DateTimeOffset Updated_Since,
        ImmutableList<HistoryRecord> History,
        CancellationToken Token
    )
    {
        DateTimeOffset Start_At = DateTimeOffset.Now;
        TimeSpan Dwell_Time = TimeSpan.FromSeconds(5);

        // Only a watermark of exactly MinValue collects ids, because later runs return only
        // changed items and their ids could not show which cached keys are gone.
        bool ShouldPurge = Updated_Since == DateTimeOffset.MinValue;

        DateTimeOffset Next_Updated_Since = Updated_Since;

        RequestJson Search = RequestJson.Empty()
            + FilterRequests.Updated_Since(Updated_Since)
            + CachedEndpoint.WithoutCaching.GetPage.Uri.DefaultFilters;

        List<TKey> FoundIds = new();
        await CachedEndpoint
            .AdaptiveSearch.AsPages(Search, AdaptiveSearchMode.UpTo200)
            .EnumerateItemsAsync()
            .ForEachAsync(x =>
            {
                // Keeps the newest Updated_At. For example, with a watermark of 10:00:00 and items
                // at 10:00:03 and 10:00:09, the result is 10:00:09.
                if (x.Updated_At > Next_Updated_Since)
                {
                    Next_Updated_Since = x.Updated_At;
                }

                if (ShouldPurge)
                {
                    FoundIds.Add(x.Id);
                }
            });

        if (ShouldPurge)
        {
            HashSet<TKey> FoundIdsSet = [.. FoundIds];
            // Every cached key, read without caching, that is not among the ids just returned.
            LinkedList<TKey> Ids_To_Purge = (
                await CachedEndpoint.Cache.WhereBaseAsync(
                    CachableQueries.All<TStorage>().WithoutCaching()
                )
            )
                .Where(x => !FoundIdsSet.Contains(x.Key))
                .Select(x => x.Key)
                .ToLinkedList();

            // Requests those keys through the id search and enumerates every page; no rows are
            // deleted directly here.
            await CachedEndpoint.IdSearch.AsPages(Ids_To_Purge).ForEachAsync();
        }

        if (History.Count > 0)
        {
            var Last_History = History.Last();
            // If the last recorded query used the same since value this run ends on, and at least
            // Dwell_Time has passed since then, the watermark moves one second ahead. For example,
            // T queried at 10:00:00 and still T at 10:00:06 gives T plus one second.
            if (
                Last_History is not null
                && Last_History.Updated_Since == Next_Updated_Since
                && Start_At - Last_History.Local_Date >= Dwell_Time
            )
            {
                Next_Updated_Since = Next_Updated_Since.AddSeconds(1);
            }
        }

        // Records this run's input watermark, then trims the history to two entries. When the
        // first two share a since value, the later one is dropped, keeping the earliest time that
        // value was queried; otherwise the oldest entry goes.
        History = History.Add(new() { Local_Date = Start_At, Updated_Since = Updated_Since });
        while (History.Count > 2)
        {
            if (History[0].Updated_Since == History[1].Updated_Since)
            {
                History = History.RemoveAt(1);
            }
            else
            {
                History = History.RemoveAt(0);
            }
        }

        return new SynchronizeResult() { Next_Updated_Since = Next_Updated_Since, History = History };
    }

    protected record HistoryRecord : DisplayRecord
    {
        public DateTimeOffset Local_Date { get; init; }

        public DateTimeOffset Updated_Since { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder) //
                .Data.Add($"Queried for {Updated_Since} @ {Local_Date}");
    }

    protected record SynchronizeResult : DisplayRecord
    {
        public DateTimeOffset Next_Updated_Since { get; init; }

        public ImmutableList<HistoryRecord> History { get; init; } = [];

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder) //
                .Data.Add(Next_Updated_Since).Postfix.Add($"{History.Count} Record(s)");
    }
}
