/*
 * Sets the Read status on email messages that were already migrated. Only frames that pass
 * WhereCanUpdate(true) are queued. Each one is upserted by its result Id through whichever API
 * client BestOrAny returns for it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using SELTALIO_API_CLIENT = UniversalMigrator.Connectivity.Seltalio.ApiClient;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class DangerousCommunicationFreezeAgent : Agent<CommunicationPacket, EmailMessageJson, DangerousCommunicationFreezeAgentOptions>
{
	public required EmailMessageStatusPicklistCache MessageStatusList { protected get; init; }

	protected override IQueryable<Frame<CommunicationPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationPacket>> DbSet)
		=> DbSet.WhereCanUpdate(true);

	protected override async Task<EmailMessageJson> InjectItemAsync(Frame<CommunicationPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		EmailMessageJson? @return = null;
		SELTALIO_API_CLIENT? api = ApiClients.BestOrAny(Input);
		
		// When no client is available, nothing is sent and the null result is returned.
		if (api is not null)
		{
			// Status is null when the picklist cache has no Read item.
			EmailMessageCommand messageCommand = new()
			{
				Status = MessageStatusList.Item_Read?.Value
			};

			@return = await api.EmailMessage.UpsertDynamicAsync(Input.Result.Id, messageCommand);
		}
		return @return;
	}
	
}
