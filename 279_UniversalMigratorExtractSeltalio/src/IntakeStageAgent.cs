/*
 * Turns each entry of the intake status picklist into a matter stage frame, so intake statuses
 * migrate as matter stages. Items come from the picklist cache's SafeValues, wrapped as an async
 * sequence for the base Agent.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class IntakeStageAgent : Agent<PicklistItemJson, Include_Any>
{
	public required Include_MatterStage Include_IntakeStages
	{
		protected get;
		init;
	}

	public required IntakeStatusPicklistCache Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItemJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// The stage Id comes from the picklist value, not its label, matching the Id IntakeAgent
		// derives from an intake's status field; the label only becomes the stage subject.
		string StageId = GetIntakeStatusMatterStageId(Input.Value);
		if (Include_IntakeStages.IsEnabled())
		{
			PacketStatus packetStatus = GetPacketStatus(Input);
			Frame<MatterStagePacket> frame = new Frame<MatterStagePacket>
			{
				Original = {
					Status = packetStatus,
					Id = StageId,
					Subject = Input.Label.Coalesce()
				},
				Source = 
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.Create();
			yield return frame;
		}
	}

	protected override IAsyncEnumerable<PicklistItemJson> GetItemsAsync(CancellationToken Token) => Cache.SafeValues.ToAsyncEnumerable();
}
