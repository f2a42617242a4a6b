/*
 * Base for extractor agents whose work arrives as a stream of actions. InvokeActionsAsync starts
 * each action on the thread pool as soon as GetActionsAsync yields it, waits for all of them, then
 * reports the per-type totals gathered in one shared Counter. SaveActions extends a dataflow
 * pipeline with batch, count and save stages.
 */
using Framework;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Threading;
using System.Linq;
using Framework.Storage;

namespace UniversalMigrator.Agents
{
    public abstract record QueryExtractorAgentOptionsBase : AgentOptionsBase;

    public abstract class QueryExtractorAgent<TOptions, TArgs> : ExtractorAgentBase<TOptions, TArgs> where TOptions : class where TArgs : class
    {
        protected abstract IAsyncEnumerable<Func<Task>> GetActionsAsync(ILogger Logger, Counter<Type> TotalsByType, CancellationToken Token);

        protected sealed override async Task InvokeActionsAsync(ILogger Logger, DateTimeOffset StartDate, CancellationToken Token)
        {
            Counter<Type> TotalsByType = new();
            List<Task> Tasks = [];
            // Actions start while enumeration goes on, so one can be running before later ones are
            // produced; all of them share TotalsByType.
            await foreach (Func<Task> i in GetActionsAsync(Logger, TotalsByType, Token).DefaultAwait())
            {
                Task x;
                {
                    Func<Task> y = i;
                    x = Task.Run(() => y());
                }
                Tasks.Add(x);
            }
            await Tasks.WhenAllAsync(Token).DefaultAwait();
            Logger.ShowCompletion(TotalsByType, StartDate);
        }

        protected DataflowPipelineOption<TInput, object[], object[]> SaveActions<TInput, TProcess>(DataflowPipelineOption<TInput, TProcess, object> Target, ILogger Logger, Counter<Type> TotalsByType)
        {
            // Results are batched, then counted into TotalsByType, then saved through
            // ContextFactory, in that order.
            return Target.Append(x => DataflowExtractorAgent.SaveBatchBlock<object>(null, x))
                .Append(x => DataflowExtractorAgent.CountBlock<object>(Logger, TotalsByType, Localizer, x))
                .Append(x => DataflowExtractorAgent.SaveBlock<object>(Logger, ContextFactory, x));
        }
    }
}
