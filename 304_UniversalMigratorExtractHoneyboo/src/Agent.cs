/*
 * Base for query extractor agents. It gives derived agents JSON serialization through the default
 * custom serializer, and view links from the default client of ApiClients, which must be set when
 * the agent is created.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents;

internal abstract class Agent<TData, TOptions>
	:
	QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public static string Custom_Matter_Budget { get; }
		=
		"Budget";
	/// <summary>
	/// Stands in for a missing value in the records.
	/// </summary>
	protected const string FallbackString = "";
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected static string Serialize<T>(T Content)
		=>
		CustomJsonSerializers.Default.Serialize<T>(Content);
	/// <summary>
	/// Returns an empty string when ApiClients has no default client; otherwise the default client
	/// builds the link for Input.
	/// </summary>
	protected string GetViewUrl(object Input)
	{
		string output =
			string.Empty;
		ApiClient? defaultClient =
			ApiClients.DefaultClient;
		if (defaultClient is not null)
		{
			output =
				defaultClient.GetViewUrl(Input);
		}
		return output;
	}
}
