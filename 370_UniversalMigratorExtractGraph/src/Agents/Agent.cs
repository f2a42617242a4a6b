/*
 * Base class for Graph extraction agents. It holds the resolved API clients and only converts
 * items when at least one client is present. It also supplies helpers that build storage ids and
 * view URLs. Subclasses implement the ConvertItemAsync overload that takes a context, which the
 * sealed override calls with an AgentContext wrapping the client list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Graph.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Storage;
using static System.String;
using static UniversalMigrator.Extract.Graph.Agents.AgentConstants;

namespace UniversalMigrator.Extract.Graph.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Returns an empty string when no default client is set, so callers always get a non-null
	/// string.
	/// </summary>
	protected string GetViewUrl(object? Input)
	{
		var Results = Empty;

		var DefaultClient = ApiClients.DefaultClient;

		if (DefaultClient is not null)
		{
			Results = DefaultClient.GetViewUrl(Input);
		}

		return Results;
	}

	protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		var Results = AsyncEnumerable.Empty<object>();

		// With no clients configured, the item converts to nothing and the subclass overload is
		// never reached.
		if (!ApiClients.ApiClients.Any())
		{
			return Results;
		}

		var Context = new AgentContext
		{
			ApiClients = ApiClients.ApiClients
		};

		Results = ConvertItemAsync(Input, InputContext, Context);

		return Results;
	}

	protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext Context);

	protected static string Serialize<T>(T? Content)
		=> StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);

	protected static string GetCustomFieldDefinitionId(string? ParentType, string? DriveId, string? FieldName)
	{
		var Results = Empty;

		// All three parts must be non-blank. If any is null, empty or blank, the id is the empty
		// string rather than a partial key.
		if (ParentType?.IsNotBlank() == true && DriveId?.IsNotBlank() == true && FieldName?.IsNotBlank() == true)
		{
			Results = Frame.PrefixId($"{KeyTokens.Custom}/{KeyTokens.FieldDefinition}", ParentType, DriveId, FieldName);
		}

		return Results;
	}

	protected static string GetDriveItemId(string? DriveId, string? DriveItemId)
	{
		var Results = Empty;

		// Same rule as above: both the drive id and the item id are required, or the result is the
		// empty string.
		if (DriveId?.IsNotBlank() == true && DriveItemId?.IsNotBlank() == true)
		{
			Results = Frame.PrefixId($"{KeyTokens.DriveItem}", DriveId, DriveItemId);
		}

		return Results;
	}

	protected static string GetSiteId(string? Id)
		=> Id ?? Empty;

	protected static string GetDriveId(string? Id)
		=> Id ?? Empty;
}
