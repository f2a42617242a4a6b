/*
 * Deletes previously migrated items through the web API, one packet type per concrete subclass.
 * The base agent's plan selects only frames that pass the delete filter, groups them one per item,
 * and runs up to the web-request concurrency limit of groups at once. For each frame,
 * InjectItemAsync takes the default API client, DeleteItemAsync turns the stored result id into a
 * long, and DeleteItemSafeAsync looks up the API delete call for TPacket, logs it and awaits it. A
 * frame yields an ItemDeletedResult when that call completes, and null when there is no client or
 * the id gives no long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Common.ZenleVik.Http;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Logging;
using UniversalMigrator.Storage;
using UniversalMigrator.Undo.ZenleVik.Http;

namespace UniversalMigrator.Undo.ZenleVik
{
    internal abstract class Agent<TPacket, TOptions> : ConcurrentInjectorAgent9<TPacket, object, TOptions, NoAgentArgs>
        where TPacket : Packet, new()
        where TOptions : class
    {
        /// <summary>
        /// Source of the API client used for every delete; only its DefaultClient is read, and a
        /// null one turns each item into a no-op.
        /// </summary>
        public required ApiClientInfoResults ApiClients
        {
            protected get; init;
        }

        public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests
        {
            protected get; init;
        }

        /// <summary>
        /// Settings handed to WhereCanDelete, which decides which stored frames are put in the plan
        /// at all.
        /// </summary>
        public required Data_Delete Data_Delete
        {
            protected get; init;
        }

        /// <summary>
        /// The log line written before each delete, with the id tried.
        /// </summary>
        protected static string Agent_DeleteItem { get; } = "Deleting {Id}";

        /// <summary>
        /// One grouping key per item, so each frame forms its own group and groups run
        /// independently.
        /// </summary>
        protected override IEnumerable<Expression<Func<Frame<TPacket>, object>>> ActionPlanBuilder_GroupBy()
        {
            yield return ActionPlanBuilderGrouping.GroupByItem<TPacket>();
        }

        /// <summary>
        /// Caps how many groups, and so how many delete requests, run at the same time.
        /// </summary>
        protected override int Maximum_Concurrent_Groups()
        {
            return AgentConcurrency.WebRequests;
        }

        /// <summary>
        /// Frames rejected here never reach InjectItemAsync, so they are neither deleted nor
        /// reported.
        /// </summary>
        protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
        {
            return DbSet.WhereCanDelete(Data_Delete);
        }

        /// <summary>
        /// Returns null without any request when no default client is available; otherwise the
        /// result of the delete chain.
        /// </summary>
        protected override async Task<object?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            object? Result = null;
            ApiClient? ApiClient = ApiClients.DefaultClient;

            if (ApiClient != null)
            {
                Result = await DeleteItemAsync(Input, Context, ApiClient).DefaultAwait();
            }

            return Result;
        }

        /// <summary>
        /// The id is the target-side id stored in the frame's result; when it does not yield a
        /// long, nothing is sent and the result is null.
        /// </summary>
        protected virtual async Task<object?> DeleteItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
        {
            object? Result = null;

            if (Input.Result.Id.Parse().AsLong().TryGetValue() is long Id)
            {
                Result = await DeleteItemThrowAsync(Input, Context, ApiClient, Id).DefaultAwait();
            }

            return Result;
        }

        /// <summary>
        /// Any exception from the delete, including NotSupportedException, propagates out; reaching
        /// the return means the call completed.
        /// </summary>
        protected virtual async Task<object?> DeleteItemThrowAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, long Id)
        {
            await DeleteItemSafeAsync(Input, Context, ApiClient, Id).DefaultAwait();
            return new ItemDeletedResult();
        }

        /// <summary>
        /// The log entry is written before the request, so it appears even if the delete then
        /// fails.
        /// </summary>
        protected virtual async Task DeleteItemSafeAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, long Id)
        {
            if (GetDeleteAction(ApiClient) is Func<long, CancellationToken, Task> DeleteAction)
            {
                Context.Logger.Information(Agent_DeleteItem, Id);
                await DeleteAction(Id, default).DefaultAwait();
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Chosen by the closed generic type, not by the frame contents; for example
        /// Agent&lt;MatterPacket, ...&gt; maps to ApiClient.Matter.DeleteAsync, and any packet type
        /// not listed gives null, which makes DeleteItemSafeAsync throw.
        /// </summary>
        protected static Func<long, CancellationToken, Task>? GetDeleteAction(ApiClient ApiClient)
            => typeof(TPacket) switch
            {
                Type type when type == typeof(CalendarEntryPacket) => ApiClient.CalendarEntry.DeleteAsync,
                Type type when type == typeof(ContactCategoryPacket) => ApiClient.ContactCategory.DeleteAsync,
                Type type when type == typeof(CustomFieldDefinitionPacket) => ApiClient.CustomFieldDefinition.DeleteAsync,
                Type type when type == typeof(DocumentFilePacket) => ApiClient.FirmDocument().DeleteAsync,
                Type type when type == typeof(DocumentFolderPacket) => ApiClient.FolderFolder(0).DeleteAsync,
                Type type when type == typeof(ExpenseActivityPacket) => ApiClient.ExpenseActivity.DeleteAsync,
                Type type when type == typeof(FeeActivityPacket) => ApiClient.TimeActivity.DeleteAsync,
                Type type when type == typeof(ArInvoicePacket) => ApiClient.TimeActivity.DeleteAsync,
                Type type when type == typeof(MatterPacket) => ApiClient.Matter.DeleteAsync,
                Type type when type == typeof(MatterStagePacket) => ApiClient.MatterStage.DeleteAsync,
                Type type when type == typeof(PracticeAreaPacket) => ApiClient.PracticeArea.DeleteAsync,
                Type type when type == typeof(TaskEntryPacket) => ApiClient.TaskEntry.DeleteAsync,
                Type type when type == typeof(TimeActivityPacket) => ApiClient.TimeActivity.DeleteAsync,
                Type type when type == typeof(NotePacket) => ApiClient.Note.DeleteAsync,

                _ => null,
            };
    }
}
