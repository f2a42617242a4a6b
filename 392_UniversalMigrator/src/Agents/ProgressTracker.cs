/*
 * Keeps a migration Frame's task and history fields current while an agent runs, and saves the
 * Frame to the database every ProgressTrackers.SaveEvery. The constructor takes a snapshot of the
 * history's earlier duration and log, points Log at an in-memory writer and starts a background
 * loop. Each pass of the loop reads the writer, wraps the text in a SQL block comment, writes the
 * task and history fields, then saves the Frame through a fresh DbContext. DisposeAsync awaits
 * that loop, does one last update with IsRunning cleared and saves again, so callers must dispose
 * the tracker for completion to be recorded.
 */
using System.IO;
using System.Threading;
using UniversalMigrator.Storage;
using Framework;
using System.Threading.Tasks;
using System;
using Microsoft.EntityFrameworkCore;
using Framework.Storage;

namespace UniversalMigrator.Agents
{
    public class ProgressTracker : DisplayClass, IAsyncDisposable
    {
        Frame Input { get; }
        /// <summary>
        /// Collects everything written through Log; its whole text is reread on each update, so the
        /// Frame holds this run's log so far.
        /// </summary>
        StringWriter Log_Content { get; }
        public ILogger Log { get; }
        DateTimeOffset Started_At { get; }
        /// <summary>
        /// Duration and log from earlier runs, taken once here so that each update adds this run
        /// onto the same base rather than onto its own previous result.
        /// </summary>
        TimeSpan Duration_Base { get; }
        string Log_Base { get; }
        Func<DbContext> DbContextFactory { get; }
        string Agent { get; }
        SafeCancellationTokenSource CTS { get; }
        CancellationToken Token { get; }
        /// <summary>
        /// The background loop; DisposeAsync awaits it before the final update so the two never
        /// write Input at the same time.
        /// </summary>
        Task Task { get; }

        public ProgressTracker(Frame Input, Func<DbContext> DbContextFactory, string Agent)
        {
            this.Input = Input;
            Log_Content = new StringWriter();
            Log = ILoggers.TextWriter(Log_Content);
            Started_At = DateTimeOffset.Now;
            Duration_Base = Input.History.Duration_Total ?? TimeSpan.Zero;
            Log_Base = Input.History.Log;
            this.DbContextFactory = DbContextFactory;
            this.Agent = Agent;
            CTS = SafeCancellationTokenSources.CreateLinkedTokenSource();
            Token = CTS.Token;
            Log.Information("Started at: {Now}", Started_At);
            Task = Task.Run(() => UpdateTrackingLoopAsync(Token));
        }

        /// <summary>
        /// Ignores a null exception; otherwise logs it and records it, with this tracker's agent
        /// name, on the Frame's error.
        /// </summary>
        public void Error(Exception ex)
        {
            if (ex is not null)
            {
                Log.Error(ex);
                Input.Error.Set(ex);
                Input.Error.Agent = Agent;
            }
        }

        async Task UpdateTrackingLoopAsync(CancellationToken Token)
        {
            // Each pass updates and saves before it waits, so the Frame is first saved right after
            // the tracker starts.
            while (Token.ShouldContinue())
            {
                if(Token.ShouldContinue())
                {
                    await UpdateTrackingAsync().DefaultAwait();
                    await PersistItemAsync(Input, Token).DefaultAwait();
                }
                await SafeDelay.DelayAsync(ProgressTrackers.SaveEvery, Token).DefaultAwait();
            }
        }

        Task UpdateTrackingAsync()
        {
            return UpdateTrackingAsync(DateTimeOffset.Now);
        }

        Task UpdateTrackingAsync(DateTimeOffset Now)
        {
            return UpdateTrackingAsync(Input, Agent, Started_At, Now, Log_Content, Duration_Base, Log_Base);
        }

        /// <summary>
        /// Rereads every millisecond until ToString completes without throwing, with no limit on
        /// the number of attempts.
        /// </summary>
        static async Task<string> GetContentAsync(StringWriter Content)
        {
            string ret = "";
            bool Success = false;
            while (!Success)
            {
                try
                {
                    ret = Content.ToString();
                    Success = true;
                }
                catch (Exception ex)
                {
                    ex.Ignore();
                }
                if (!Success)
                {
                    await SafeDelay.DelayAsync(TimeSpans.OneMs).DefaultAwait();
                }
            }
            return ret;
        }

        static async Task UpdateTrackingAsync(Frame Input, string Agent, DateTimeOffset Started_At, DateTimeOffset Now, StringWriter Log_Content, TimeSpan Duration_Base, string Log_Base)
        {
            string Log = await GetContentAsync(Log_Content).DefaultAwait();
            Log = Log.Trim();
            Log = SqlComment(Log);
            UpdateProgress(Input, Agent, Started_At, Now, Log);
            UpdateLog(Input, Agent, Started_At, Now, Log, Duration_Base, Log_Base);
        }

        static void UpdateProgress(Frame Input, string Agent, DateTimeOffset Started_At, DateTimeOffset Now, string Log)
        {
            Input.Task.Agent = Agent;
            Input.Task.Started.At = Started_At;
            Input.Task.Duration = Now - Started_At;
            Input.Task.Updated.At = Now;
            Input.Task.Log = Log;
        }

        static string SqlComment(string Input)
        {
            string ret = Input;
            if (ret.IsNotBlank())
            {
                ret = new[] { "/*", Environment.NewLine, Input, Environment.NewLine, "*/" }.Join("");
            }
            return ret;
        }

        static void UpdateLog(Frame Input, string Agent, DateTimeOffset Started_At, DateTimeOffset Now, string Log, TimeSpan Duration_Base, string Log_Base)
        {
            // Set on every pass; DisposeAsync clears it only after its own last update for this
            // reason.
            Input.Task.IsRunning = true;
            Input.History.Updated.At = Now;
            // Example: 5 minutes from earlier runs plus 2 minutes since Started_At gives 7
            // minutes.
            Input.History.Duration_Total = Now - Started_At + Duration_Base;
            string Sep = Environment.NewLine + Environment.NewLine + Frame.Separator + Environment.NewLine + Environment.NewLine;
            // Blank parts are dropped, so with no earlier log the result is just this run's log,
            // with no separator.
            string String = new[] { Log_Base, Log }
                .WhereIsNotBlank()
                .Join(Sep);
            Input.History.Log = String;
        }

        /// <summary>
        /// Uses a new context for each save and attaches the Frame so its changes are written; the
        /// token is not passed on.
        /// </summary>
        async Task PersistItemAsync(Frame Input, CancellationToken Token)
        {
            Token.Ignore();
            using DbContext DbContext = DbContextFactory();
            DbContext.AttachEntity(Input);
            await DbContext.SaveChangesFastAsync().DefaultAwait();
        }

        public async ValueTask DisposeAsync()
        {
            CTS.Dispose();
            await Task.DefaultAwait();
            DateTimeOffset Now = DateTimeOffset.Now;
            Log.Information("Completed: {Now}", Now);
            await UpdateTrackingAsync(Now).DefaultAwait();
            // Must come after the update above, which sets IsRunning back to true.
            Input.Task.IsRunning = false;
            await PersistItemAsync(Input, Token).DefaultAwait();
            Log.Dispose();
            Log_Content.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
