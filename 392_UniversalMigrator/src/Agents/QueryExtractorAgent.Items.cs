/*
 * Reads source items, converts each concurrently into result objects, and hands the stream to a
 * batching save strategy. GetActionsAsync yields one action that runs ProcessItemsAsync. That
 * method wires TryGetItemsAsync and TryConvertItemAsync into the strategy. Per item,
 * TryConvertItemAsync opens its own db context and in-memory logger. It brackets the converter's
 * output with started and finished markers, turns conversion errors into error frames, and
 * disposes its resources at the end. The ItemRows counter is shared by all concurrent conversions,
 * so it is incremented atomically.
 */
using CsvHelper;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.ExtensionMethods.ObjectSerialization;
using Framework;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.RateLimiting;
using Framework.Storage;
using System.Threading.Tasks.Dataflow;
using UniversalMigrator.References;
using UniversalMigrator.References.ExtensionMethods;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Exceptions;
using Framework.Agents;

namespace UniversalMigrator.Agents;

/// <summary>
/// An extractor agent that reads source items, converts each of them into
/// target-row objects and hands the results to a processing pipeline.
/// </summary>
public abstract class QueryExtractorAgent<TData, TOptions, TArgs>
    : QueryExtractorAgent<TOptions, TArgs>
    where TOptions : class
    where TArgs : class
{
    /// <summary>
    /// Converts a single source <paramref name="Input"/> into one or more
    /// target-row objects, streaming each result as it is produced.
    /// </summary>
    /// <param name="Input">Source row to convert.</param>
    /// <param name="InputContext">Per-item context, including the destination db context.</param>
    protected abstract IAsyncEnumerable<object> ConvertItemAsync
        ( TData Input
        , QueryExtractorInputContext InputContext );

    /// <summary>
    /// Yields a single action that runs the whole
    /// <see cref="ProcessItemsAsync"/> pipeline.
    /// </summary>
    protected sealed override async IAsyncEnumerable<Func<Task>>
        GetActionsAsync
            ( ILogger Logger
            , Counter<System.Type> TotalsByType
            , [EnumeratorCancellation] CancellationToken Token )
    {
        // The lambda defers the pipeline until the caller invokes the action; the logger, counter
        // and token are captured so that this one action runs the whole pipeline with them.
        yield return () => ProcessItemsAsync(Logger, TotalsByType, Token);
    }

    /// <summary>
    /// Reads the source items, converts them concurrently and saves the
    /// results in batches.
    /// </summary>
    /// <param name="Logger">Logger for the pipeline.</param>
    /// <param name="TotalsByType">Counter of processed results by type.</param>
    /// <param name="Token">Pipeline <see cref="CancellationToken"/>.</param>
    protected virtual async Task ProcessItemsAsync
        ( ILogger Logger
        , Counter<System.Type> TotalsByType
        , CancellationToken Token )
    {
        // The Try wrappers are passed rather than the raw methods, so enumeration failures go to
        // OnEnumerableError and per-item failures come back as error frames. Conversion
        // concurrency and buffer size both use the same clamped value.
        await new ProcessItemsAsyncStrategy<TData>
                { Logger = Logger
                , Localizer = Localizer
                , ContextFactory = ContextFactory
                , Source = TryGetItemsAsync(Token)
                , TryConvertItemAsync = Input
                        => TryConvertItemAsync(Input, Token)
                , TotalsByType = TotalsByType
                , Convert_Concurrency = Clamped_Concurrent_Items()
                , Convert_BufferSize = Clamped_Concurrent_Items()
                , Grouper_BufferSizes = GetSaveBatchSizes()
                , Grouper_Intervals = GetSaveBatchIntervals()}
            .InvokeAsync(Token)
            .DefaultAwait();
    }

    private DataflowPipelineOption<TData, TData, object?> ItemPipeline
        ( ILogger Logger
        , Counter<System.Type> TotalsByType
        , CancellationToken Token )
    {
        // Builds a dataflow chain that starts from TryGetItemsAsync and expands each item into its
        // converted results, with parallelism set by ConfigureOptions.
        return DataflowPipelineOptions.Default
            .WithCancellationToken(Token)
            .WithLinkOptions()
            .From<TData>
                ( TryGetItemsAsync )
            .Expand<TData, TData, TData, object?>
                ( input => TryConvertItemAsync(input, Token)
                , ConfigureOptions );
    }

    private void ConfigureOptions(ExecutionDataflowBlockOptions Options)
    {
        // Matches the clamped concurrency that ProcessItemsAsync gives the strategy.
        Options.MaxDegreeOfParallelism
            = Clamped_Concurrent_Items();
    }

    private void OnEnumerableError(Exception ex)
    {
        AgentLogger.Error(ex);
    }

    /// <summary>
    /// OnEnumerableError is passed as the handler, so errors raised while enumerating GetItemsAsync
    /// are logged through AgentLogger.
    /// </summary>
    private IAsyncEnumerable<TData> TryGetItemsAsync(CancellationToken Token)
        => GetItemsAsync(Token)
            .WithGracefulExceptions(OnEnumerableError);

    /// <summary>
    /// Asynchronously reads zero or more source items. Default returns
    /// <see cref="AsyncEnumerable.Empty{TResult}"/>; override this to supply
    /// items.
    /// </summary>
    protected virtual IAsyncEnumerable<TData> GetItemsAsync
        ( CancellationToken Token )
        => AsyncEnumerable.Empty<TData>();

    private static void FriendlyError
        ( ILogger This
        , Exception exception
        , object? Input )
    {
        // Input is passed as a structured argument for the named placeholder, not formatted into
        // the string.
        const string template = "An error occurred processing {Input}";
        This.Error(exception, template, Input);
        FriendlyErrorExceptions.LogErrorDescription
            ( This
            , exception );
    }

    private static async Task ReleaseAsync
        ( ILogger AgentLogger
        , ILogger ItemLogger
        , IAsyncDisposable? Resource
        , object? Input )
    {
        // A null resource is skipped; the enumerator is still null if the try block in
        // TryConvertItemAsync failed before the converter was started.
        if (Resource is not null)
        {
            try
            {
                await Resource.DisposeAsync().DefaultAwait();
            }
            catch (Exception anyException)
            {
                // Logging of a disposal failure is guarded too, so an error while logging is
                // discarded instead of escaping ReleaseAsync and stopping the second release in
                // the finally block.
                try
                {
                    FriendlyError
                        ( AgentLogger
                        , anyException
                        , Input );
                    FriendlyError
                        ( ItemLogger
                        , anyException
                        , Input );
                }
                catch (Exception ignoredException)
                {
                    ignoredException.Ignore();
                }
            }
        }
    }

    /// <summary>
    /// The number of items taken up so far, which gives each item its row number.
    /// </summary>
    private long ItemRows;

    private async IAsyncEnumerable<object?> TryConvertItemAsync
        ( TData Input
        , CancellationToken Token )
    {
        // Each item gets its own logger writing into a StringWriter; the using disposes it when
        // the iterator ends.
        using var itemLogger = TextWriterLogger.Create
            ( new StringWriter() );

        // A fresh db context per item keeps concurrent conversions from sharing one; it reaches
        // the converter through the input context and is released in finally.
        var db = ContextFactory();
        IAsyncEnumerator<object?>? enumerator = null;
        try
        {
            // Row comes from Interlocked.Increment because items convert concurrently. The first
            // item started gets 1, the next 2, and so on, so numbers follow the order conversions
            // begin.
            QueryExtractorInputContext inputContext = new()
                { Logger = itemLogger
                , From = DateTimeOffset.Now
                , Token = Token
                , DbContext = db
                , Row = Interlocked.Increment(ref ItemRows) };

            var agent = GetType().GetFriendlyName();
            var agentType = GetType().GetFriendlyNameFull();
            itemLogger.Information
                ( "{Agent} started processing at {Now}"
                , agent
                , inputContext.From );

            // Yielded before any conversion output, so consumers see each item's results framed by
            // a started and a finished marker.
            yield return new ProcessingItemStarted<TData>
                { Value = Input };

            // Captured once, so every frame from this item carries the same timestamp.
            var now = DateTimeOffset.Now;

            enumerator
                = ConvertItemAsync(Input, inputContext)
                .GetAsyncEnumerator(Token);
            // MoveNextAsync runs inside a try with a catch, where C# forbids yield return. The
            // result is stored and yielded after the try block.
            while (true)
            {
                bool hasNext;
                object? current;
                try
                {
                    hasNext = await enumerator.MoveNextAsync()
                       .DefaultAwait();
                    // At the end of the sequence current is null, so nothing is yielded for that
                    // step.
                    if (hasNext) current = enumerator.Current;
                    else current = null;
                    // A promised frame is filled in here, so that a failing amendment becomes
                    // error frames like a failing step.
                    if (current is IFramePromise promise)
                        await promise.KeepPromiseAsync(Token)
                           .DefaultAwait();
                }
                catch (Exception anyException)
                {
                    // The error goes to both the agent log and this item's own log.
                    FriendlyError
                        ( AgentLogger
                        , anyException
                        , Input );
                    FriendlyError
                        ( itemLogger
                        , anyException
                        , Input );

                    // The loop ends after an error; the exception becomes current so it is yielded
                    // and then expanded into error frames below.
                    hasNext = false;
                    current = anyException;
                }

                // An exception is itself yielded downstream before its error frames.
                if (current is not null)
                {
                    if (current is Frame frame)
                    {
                        // Frames are stamped with the agent's full type name and the item's
                        // timestamp.
                        ApplySourceInfo
                            ( [frame]
                            , agentType
                            , now );
                    }
                    yield return current;
                }

                if (current is Exception exception)
                {
                    // Stays empty if serializing the input fails, so error frames are still
                    // produced.
                    string content = "";
                    try
                    {
                        content = SerializeToString(Input);
                    }
                    catch(Exception ignoredException)
                    {
                        ignoredException.Ignore();
                    }
                    // One exception can yield several frames; null entries are dropped.
                    var value = Frame
                            .FromExceptions(exception)
                            .WhereIsNotNull();
                    foreach (var item in value)
                    {
                        ApplySourceInfo
                            ( [item]
                            , agentType
                            , now );
                        item.Source.Content = content;
                        yield return item;
                    }
                }

                // Stops after the last result or after a caught error, in both cases only once
                // that step's output has been yielded.
                if (!hasNext) break;
            }

            // Also reached after a caught conversion error, because that path ends the loop with
            // break rather than throwing.
            yield return new ProcessingItemFinished<TData>
                { Value = Input };
        }
        finally
        {
            // The enumerator is released first, then the db context; each release catches and logs
            // its own failure, so both always run.
            await ReleaseAsync
                    ( AgentLogger
                    , itemLogger
                    , enumerator
                    , Input )
                .DefaultAwait();
            await ReleaseAsync
                    ( AgentLogger
                    , itemLogger
                    , db
                    , Input )
                .DefaultAwait();
        }
    }
}
