/*
 * Runs one migration phase: it opens a child Autofac scope that holds the phase's parameters,
 * resolves agent types from each factory, keeps those that are enabled, and streams the merged
 * output of all running agents to the caller. A background metrics task starts before the agents
 * run and is stopped only after the merged stream has been fully consumed. The scope, the token
 * source and the agent list all live only for one enumeration of InvokeAsync.
 */
using Autofac;
using Autofac.Core;
using Framework;
using System.Collections.Immutable;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Engine
{
    internal class MigrationEnginePhaseInvoker : DisplayClass
    {
        public required IMigrationEnginePhase Phase { get; init; }

        public required Localizer Localizer { get; init; }

        public required ILogger Logger { get; init; }

        public required ImmutableArray<IMigrationEngineAction> Factories { get; init; }

        public required MigrationEngineOptionsBase Options { get; init; }
        
        public required ImmutableArray<object> Parameters { get; init; }

        public required IContainer Container { get; init; }

        /// <summary>
        /// Each parameter instance is registered under its runtime type's base types, so agents can
        /// depend on a base type instead of the concrete one.
        /// </summary>
        void BuildChildContainer(ContainerBuilder Container)
        {
            foreach (var Parameter in Parameters)
                Container.RegisterInstance(Parameter)
                         .As(Parameter.GetType().AllBaseTypes().ToArray());
        }

        public async IAsyncEnumerable<object> InvokeAsync(CancellationToken Token)
        {
            // The scope is created lazily when enumeration starts and is disposed when the
            // iterator finishes or is disposed.
            using var ChildContainer = Container.BeginLifetimeScope(BuildChildContainer);
            {
                var Agents = new List<IAgent>();
                foreach (var Factory in Factories.WhereIsNotNull())
                foreach (var Type in Factory)
                try
                {
                    // Resolved objects that do not implement IAgent are dropped without a message.
                    if (ChildContainer.TryResolve(Type, out var Agent))
                    {
                        if (Agent is IAgent Result)
                            Agents.Add(Result);
                    }
                    else
                    {
                        // This exception is caught by the general catch below and logged, so one
                        // abstract type does not stop the other agents from being collected.
                        if (Type.IsAbstract)
                            throw new InvalidOperationException($"The agent {Type.GetFriendlyName()} is abstract and cannot be activated.");
                    }
                }
                catch (DependencyResolutionException Error)
                {
                    // Resolution failures are ignored; only debug builds log those whose inner
                    // message mentions a circular dependency.
                    if (System.Diagnostics.Build.IsDebug && (Error.InnerException?.Message).AsText().Contains("Circular"))
                        Logger.Error(Error);
                    Error.Ignore();
                } catch (Exception Error) { Logger.Error(Error); }

                var EnabledAgents = new List<IAgent>();
                Agent_Activator Activator = ChildContainer.Resolve<Agent_Activator>();
                foreach (var Agent in Agents)
                {
                    // A locked phase runs every resolved agent and skips the activator check.
                    if (Phase is LockedMigrationEnginePhase)
                        EnabledAgents.Add(Agent);
                    else if (Activator.IsAgentEnabled(Agent))
                        EnabledAgents.Add(Agent);
                    else
                    {
                        var Name = Localizer.Localize(Agent.GetType());
                        Logger.Warning("The following agent is explicitly disabled: {AgentType}", Name);
                    }
                }

                using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource();

                var LoggingTask = Task.Run(() => LogMetricsAsync(Logger, CTS.Token));

                // Each agent's stream gets the caller's token; the concurrency limit falls back to
                // int.MaxValue when no limit is configured.
                var Merged = EnabledAgents.WithGracefulCancellation(Token)
                                          .ToAsyncEnumerable()
                                          .Select(AgentEnumerable => AgentEnumerable.InvokeAsync(Token))
                                          .MergeAsync(() => Options.Concurrent_Agents?.Limit ?? int.MaxValue);

                await foreach (var Step in Merged.DefaultAwait())
                    yield return Step;

                // The metrics loop is cancelled and awaited only after the merged stream ends.
                await CTS.CancelAsync().DefaultAwait();
                await LoggingTask.DefaultAwait();
            }
        }

        /// <summary>
        /// Builds a prefixed aggregate logger, then waits in 10-minute delays until the token stops
        /// the loop.
        /// </summary>
        static async Task LogMetricsAsync(ILogger RootLogger, CancellationToken Token)
        {
            var Delay = TimeSpans.OneMinute * 10;

            RootLogger.Aggregate().WithPrefix("MetricsAgent").Build();

            while (Token.ShouldContinue())
            {
                await SafeDelay.DelayAsync(Delay, Token).DefaultAwait();
            }
        }
    }
}
