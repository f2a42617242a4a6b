using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Harvest.Agents;

/// <summary>
/// Base for the extraction agents; subclasses receive the authenticated API clients through
/// ApiClients, which must be set at construction.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Gives all Harvest agents the same serializer settings, so stored JSON stays consistent
	/// across record kinds.
	/// </summary>
	protected static string Serialize<T>(T Content) => ConfiguredJsonSerializers.Default.Serialize(Content);

	/// <summary>
	/// Clients (companies) and their contacts (people) share one contact id space in the output,
	/// so the prefixes keep their numeric ids apart.
	/// </summary>
	protected static string GetCompanyId(long? Id) => Frame.PrefixId("Company", Id);

	protected static string GetCompanyId(CompanyJson? Input) => GetCompanyId(Input?.Id);

	protected static string GetPersonId(long? Id) => Frame.PrefixId("Person", Id);

	protected static string GetPersonId(PersonJson? Input) => GetPersonId(Input?.Id);

	/// <summary>
	/// Records the service marks inactive are archived rather than dropped.
	/// </summary>
	protected static PacketStatus ActiveStatus(JsonBase Input) => Input.Is_Active ? PacketStatus.Active : PacketStatus.Archived;
}
