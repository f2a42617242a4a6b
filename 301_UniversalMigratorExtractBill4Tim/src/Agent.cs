using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

/// <summary>
/// Base of the Bill4Time agents: the signed-in clients, the record's JSON as its source, and the
/// ids and statuses that several agents share.
/// </summary>
/// <remarks>
/// Written from the agents of the extraction, which derive from it; no file of the tree holds it.
/// </remarks>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	/// <summary>
	/// Clients and contacts share the contact table, so each id carries its kind.
	/// </summary>
	protected static string ClientContactId(long? Id) => Frame.PrefixId(nameof(ClientJson), $"{Id}");

	protected static string ClientContactId(string? Id) => Frame.PrefixId(nameof(ClientJson), Id);

	protected static string ContactContactId(long? Id) => Frame.PrefixId(nameof(ContactJson), $"{Id}");

	protected static PacketStatus Status(ActiveStatus Status) => Status switch
	{
		ActiveStatus.Disabled => PacketStatus.Inactive,
		ActiveStatus.Deleted => PacketStatus.Deleted,
		_ => PacketStatus.Active,
	};

	protected static PacketStatus Status(ActiveStatus? Status) => Status is { } Value ? Agent<TData, TOptions>.Status(Value) : PacketStatus.Active;
}
