/*
 * Polls every migration table about once a second and yields, for each time window, a metric
 * snapshot of task rows grouped as in-flight, long-running, successful and failed. The streaming
 * loop moves a [From, Till) window forward. Each pass opens one read-uncommitted transaction and
 * walks the schema's tables. A reflection shim turns each table's packet type into a call of the
 * generic query. Per-table TableState objects live across passes: they keep rows already seen, so
 * running and finished tasks can be followed outside the current window, and a delay derived from
 * whether the table returned rows.
 */
using System.Collections.Immutable;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

#pragma warning disable S2223
#pragma warning disable CA1031
#pragma warning disable IDISP004
#pragma warning disable IDISP005
#pragma warning disable RCS1146
#pragma warning disable MA0051

/// <summary>
/// Represents a standard agent that can operate on any data source in our <see cref="MigrationDbContextSchema" />.
/// </summary>
internal class MetricAgent : Agent<Include_Any>
{
    /// <summary>
    /// The amount of time to eagerly read from the past.
    /// This is to ensure we have all actions a given task might have.
    /// </summary>
    private static TimeSpan FromOffset { get; } = ProgressTrackers.SaveEvery * 5;

    /// <summary>
    /// The amount of time to eagerly read into the future.
    /// This is to ensure we also have some rows that are currently happening.
    /// </summary>
    private static TimeSpan TillOffset { get; } = ProgressTrackers.SaveEvery * 2;

    /// <summary>
    /// Represents a delegate that produces instances of <see cref="MigrationDbContext" /> to use in this agent.
    /// </summary>
    public required Func<MigrationDbContext> ContextFactory { protected get; init; }

    /// <summary>
    /// Runs until the token asks to stop and yields one result per pass; a pass whose query throws
    /// yields null instead of ending the stream.
    /// </summary>
    protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
    {
        const int SecondsBetweenExecution = 1;

        // From and Till start equal, so the first pass has an empty exact window and only the
        // widened offsets in the generic query bring rows in.
        var From = DateTimeOffset.Now;
        var Till = From;

        // One state per packet type, created once so tracked rows and delays carry over between
        // passes.
        var States = MigrationDbContextSchema.Tables.ToDictionary(x => x.PacketType, x => new TableState { Delay = TimeSpan.Zero, NextRunTime = From });

        while (Token.ShouldContinue())
        {
            MetricResult? Result = null;

            try
            {
                Result = await QueryAsync(States, From, Till, Token);
            }
            catch (Exception Error)
            {
                Error.Ignore();
            }

            yield return Result!;

            await SafeDelay.DelayAsync(TimeSpan.FromSeconds(SecondsBetweenExecution), ct: Token);

            // The next window starts where this one ended, so windows touch without overlapping;
            // Till is read after the delay, so a window spans about one second plus query time.
            From = Till;
            Till = DateTimeOffset.Now;
        }
    }

    private async Task<MetricResult> QueryAsync(Dictionary<Type, TableState> States, DateTimeOffset From, DateTimeOffset Till, CancellationToken Token)
    {
        using var Context = ContextFactory();
        // All table queries of the pass share this transaction, and read-uncommitted isolation
        // lets them see rows that other writers have not committed yet.
        using var Transaction = await Context.Database.BeginTransactionAsync(IsolationLevel.ReadUncommitted, Token);

        var Write = new Dictionary<Type, MetricItem>();
        var ResultFrom = From;

        foreach (var Table in MigrationDbContextSchema.Tables)
        {
            var State = States[Table.PacketType];

            var Delay = MetricDelays.Max;

            try
            {
                var Rows = await QueryAsync(Table.PacketType, Context, State, From, Till, Token);

                // An empty table backs off by stepping from its previous delay through NextDelay,
                // while any row resets the delay to zero.
                if (Rows.All.IsEmpty)
                    Delay = MetricDelays.NextDelay(State.Delay);
                else
                    Delay = TimeSpan.Zero;

                State.Delay = Delay;

                Write[Table.PacketType] = Rows;
            }
            catch (Exception Error)
            {
                // A failing table is left out of Metrics for this pass and gets the maximum delay;
                // the remaining tables still run.
                Error.Ignore();
                State.Delay = MetricDelays.Max;
            }

            // The next run time counts from the end of the window, for example Till itself for a
            // table that just returned rows.
            State.NextRunTime = Till + State.Delay;
        }

        return new MetricResult { From = ResultFrom, Till = Till, Metrics = Write.ToImmutableDictionary() };
    }

    private async Task<MetricItem> QueryAsync(Type PacketType, MigrationDbContext Context, TableState State, DateTimeOffset From, DateTimeOffset Till, CancellationToken Token)
    {
        // Only the generic QueryAsync is a generic method definition, so Single matches it and not
        // the two non-generic overloads.
        var Method = typeof(MetricAgent)
                     .GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                     .Single(x => x is { IsGenericMethodDefinition: true, Name: nameof(QueryAsync) });

        // Closes the method over the runtime packet type and awaits its task, so exceptions from
        // the query surface here.
        return (await (Task<MetricItem>)Method.MakeGenericMethod(PacketType)
                                              .Invoke(this, [Context, State, From, Till, Token])!)!;
    }

    private async Task<MetricItem> QueryAsync<TPacket>(MigrationDbContext Context, TableState State, DateTimeOffset From, DateTimeOffset Till, CancellationToken Token)
            where TPacket : Packet, new()
    {
        // Widens the database filter: with a SaveEvery of 10 seconds and a window from 12:00:00 to
        // 12:00:01, rows updated from 11:59:10 up to 12:00:21 are read.
        var MyFrom = From - FromOffset;
        var MyTill = Till + TillOffset;

        // Ids already tracked are fetched again whatever their update time, so their current state
        // is seen.
        var AdditionalIds = State.Rows.Select(x => x.Key)
                                 .ToList();

        // After loading, a row is kept only if it changed within the exact window, is still
        // running, or is not tracked yet; a tracked, finished row outside the window is dropped as
        // already reported.
        var Mine = (await Context.DbSet<TPacket>()
                                 .Where(x => x.Task.Updated.At >= MyFrom && x.Task.Updated.At < MyTill || AdditionalIds.Contains(x.Id))
                                 .Select(x => new MetricRow
                                 {
                                         Id = x.Id,
                                         Task_IsRunning = x.Task.IsRunning,
                                         Task_Updated_At = x.Task.Updated.At,
                                         Task_Duration = x.Task.Duration,
                                         Task_Log = x.Task.Log,
                                         Error_ReferenceCode = x.Error.ReferenceCode,
                                         Result_Id = x.Result.Id,
                                         Result_View_Url = x.Result.View_Url
                                 })
                                 .ToListAsync(Token)).Where(x => x.Task_Updated_At >= From && x.Task_Updated_At < Till ||
                                                                 x.Task_IsRunning ||
                                                                 !State.Rows.ContainsKey(x.Id))
                                                    .ToList();

        // Kept rows add to the tracked set or overwrite it with their latest values.
        foreach (var Row in Mine)
            State.Rows[Row.Id] = Row;

        // Evicts tracked rows whose stored update time is before the widened start, which bounds
        // the tracked set.
        foreach (var Outdated in State.Rows.Where(x => x.Value.Task_Updated_At < MyFrom)
                                      .Select(x => x.Key)
                                      .ToList())
            State.Rows.Remove(Outdated);

        // ToImmutableDictionary throws on a duplicate Id, which the caller treats as a table
        // failure.
        var All = Mine.ToImmutableDictionary(x => x.Id);
        var InFlight = All.Values.Where(x => x.Task_IsRunning)
                          .ToImmutableDictionary(x => x.Id);
        var Long = InFlight.Values.Where(x => x.Task_Duration > TimeSpan.FromMinutes(1))
                           .OrderByDescending(x => x.Task_Duration)
                           .ToImmutableDictionary(x => x.Id);
        // A finished row counts as success only with no error code and a result id; a finished row
        // with neither appears only in All.
        var Success = All.Values.Where(x => !x.Task_IsRunning)
                         .Where(x => x.Error_ReferenceCode.IsBlank() && x.Result_Id.IsNotBlank())
                         .ToImmutableDictionary(x => x.Id);
        var Error = Mine.Where(x => !x.Task_IsRunning)
                        .Where(x => x.Error_ReferenceCode.IsNotBlank())
                        .ToImmutableDictionary(x => x.Id);
        // Groups failed rows by error code so the rows of each code can be read together.
        var Error_ByErrorReferenceCode = Error.Values.ToLookup(x => x.Error_ReferenceCode);

        return new MetricItem
        {
                All = All,
                Long = Long,
                Success = Success,
                Error = Error,
                Error_ByErrorReferenceCode = Error_ByErrorReferenceCode,
                InFlight = InFlight
        };
    }
}
