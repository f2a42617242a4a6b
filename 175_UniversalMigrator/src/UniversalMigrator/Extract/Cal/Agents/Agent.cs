using UniversalMigrator.Agents;
using UniversalMigrator.Common.Cal.Agents;
using UniversalMigrator.Connectivity.Cal;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Cal.Agents;

/// <summary>
/// Base for this service's extractors: the ids of the records they make, the JSON kept as their
/// source and the link that views them through the default client.
/// </summary>
internal abstract class Agent<TJson, TOptions> : QueryExtractorAgent<TJson, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected string Serialize<T>(T Input) => SerializeToString(Input);

	/// <summary>
	/// Empty when there is no default client.
	/// </summary>
	protected string GetViewUri(object? Input) => ApiClients.DefaultClient is { } ApiClient ? ApiClient.GetViewUri(Input!) : "";

	protected static string GetUserId(long? Id) => $"{Id}";

	protected static string GetEventTypeId(long? Id) => Frame.PrefixId(IdPrefixes.EventType, Id);

	/// <summary>
	/// A booking field is only unique within its event type, so its id nests under the event type's.
	/// </summary>
	protected static string GetEventTypeFieldId(long? EventTypeId, string? Slug) => Frame.PrefixId(GetEventTypeId(EventTypeId), Slug ?? "");
}
