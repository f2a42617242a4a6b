/*
 * Base class for extraction agents. Each agent streams its items straight from the injected API
 * query and caps work at the web-request concurrency level. It also gives derived agents one way
 * to serialize content: the default configured JSON serializer.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Obvano.Agents;
using UniversalMigrator.Common.Obvano.Caching;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Obvano.Agents;

/// <summary>
/// Base class for <see cref="Agent{TData, TOptions}"/> agents, encapsulating common logic.
/// </summary>
/// <typeparam name="TData"/>
/// <typeparam name="TOptions"/>
abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <inheritdoc cref="ApiClientsAgentArgs.ApiClients"/>
	public required ApiClientInfoResults ApiClients
	{
		// The getter is protected, so only derived agents read the clients. Required plus init
		// means each instance must get a value in its object initializer.
		protected get;
		init;
	}

	/// <inheritdoc cref="MatterFilteredAgentArgs.Source"/>
	public required ApiQuery<TData> Source
	{
		protected get;
		init;
	}

	/// <inheritdoc cref="MigrationEngine.TargetTimeZone"/>
	public required Target_TimeZone_Resolved TargetTimeZone
	{
		protected get;
		init;
	}

	/// <summary>
	/// This is a protected static helper, so derived agents can serialize any content without an
	/// instance.
	/// </summary>
	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Value: Content);

	/// <inheritdoc/>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	/// <inheritdoc/>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => Source;

	protected Agent() { }
}
