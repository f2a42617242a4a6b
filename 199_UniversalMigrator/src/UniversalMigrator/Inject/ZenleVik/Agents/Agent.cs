using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

/// <summary>
/// Base for the injector agents. Each item is sent through the default client as its user, and
/// only items the insert and update settings allow are planned.
/// </summary>
internal abstract class Agent<TPacket, TOptions, TJson> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
	where TPacket : Packet, new()
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

	public required Data_Insert Data_Insert { protected get; init; }

	public required Data_Update Data_Update { protected get; init; }

	/// <summary>
	/// The activity name of an activity without a template.
	/// </summary>
	protected static string NoTemplateName { get; } = "Uncategorized";

	protected abstract Task<TJson> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User);

	/// <summary>
	/// Without a default client and its user nothing is sent and the result is null.
	/// </summary>
	protected sealed override async Task<TJson?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		TJson? Result = default;

		if (ApiClients.DefaultClient is ApiClient ApiClient && ApiClients.DefaultUser is UserJson User)
		{
			Result = await InjectItemAsync(Input, Context, ApiClient, User).DefaultAwait();
		}

		return Result;
	}

	protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
		=> DbSet.WhereCanUpsert(Data_Insert, Data_Update);

	/// <summary>
	/// With inserts off and updates on, the plan groups frames per item.
	/// </summary>
	protected override IEnumerable<Expression<Func<Frame<TPacket>, object>>> ActionPlanBuilder_GroupBy()
	{
		if (!Data_Insert.IsEnabled() && Data_Update.IsEnabled())
		{
			yield return ActionPlanBuilderGrouping.GroupByItem<TPacket>();
		}
		else
		{
			foreach (var action in base.ActionPlanBuilder_GroupBy())
			{
				yield return action;
			}
		}
	}

	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.WebRequests;

	/// <summary>
	/// Empty when there is no default client.
	/// </summary>
	protected override string GetResultViewUrl(object Result) => ApiClients.DefaultClient?.GetViewUrl(Result) ?? string.Empty;
}
