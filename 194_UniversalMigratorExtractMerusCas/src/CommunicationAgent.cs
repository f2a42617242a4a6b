/*
 * Streams communication records from the Cache query and passes each one, with its Id or an empty
 * string when Id is null, to the injected AgentExtensions_Communications helper for conversion.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class CommunicationAgent
	: Agent<
		CommunicationItemJson,
		Include_Any
	>
{
	/// <summary>
	/// The agent runs only when the injected communications helper reports it as enabled.
	/// </summary>
	protected override bool IsEnabled()
	{
		return AgentExtensions_Communications.IsEnabled();
	}

	public required CommunicationItemApiQuery Cache
	{
		protected get;
		init;
	}
	public required AgentExtensions_Communications AgentExtensions_Communications
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<object> ConvertItemAsync(CommunicationItemJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		string id = Input.Id ?? string.Empty;
		return AgentExtensions_Communications.ConvertItemAsync(id, Input, InputContext, ApiClient);
	}
	protected override IAsyncEnumerable<CommunicationItemJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
