using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Leap.Agents;

/// <summary>
/// Base of this extractor's query agents: they read the service through the default client that
/// the sign-in phases resolve, and take no per-run arguments.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Concurrency is capped at the web-request limit because items are fetched over the service's
	/// API.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	/// <summary>
	/// A document's folder path starts blank at the matter's root, and each folder level adds the
	/// store's folder separator and the folder's name, e.g. "/A/B"; a blank path means not found.
	/// </summary>
	protected const string RootFolderPath = "";

	protected const string RelativePathSeparator = "/";
}
