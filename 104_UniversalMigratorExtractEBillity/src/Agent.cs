using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.EBillity.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;

/// <summary>
/// Base for the extractor agents: the signed-in clients, the ids of the export's rows and JSON
/// serialization. Clients and contacts both become contacts, so their ids carry a prefix; a missing
/// (null) id gives no id.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected static string GetClientId(long? Id) => Frame.PrefixId(IdPrefixes.Client, Id);

	protected static string GetContactId(long? Id) => Frame.PrefixId(IdPrefixes.Contact, Id);

	protected static string GetMatterId(long? Id) => $"{Id}";

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);
}
