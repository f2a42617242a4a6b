/*
 * Turns each cabinet summary from the cabinet cache into one matter packet, or into nothing when
 * the matter flag is off. GetItemsAsync hands the cache itself over as the async item source, and
 * ConvertItemAsync maps each item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocuWare.Agents
{
	internal class MatterAgent : Agent<CabinetSummaryJson, Include_Any>
	{
		public required Include_Matter Include_Matter { protected get; init; }

		public required CabinetSummaryApiCache Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(CabinetSummaryJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
		{
			string MatterId = GetMatterId(Input.Id);

			if (FlagOptions.IsEnabled(Include_Matter))
				yield return
					new Frame<MatterPacket>
					{
						Original =
						{
							Status = Input.Usable ? PacketStatus.Active : PacketStatus.Deleted,
							Id = MatterId,
							Subject = Input.Name ?? Untranslated.NotSpecified,
						},
						Source =
						{
							Content = SerializeToString(Input),
							View_Url = Context.ApiClient.GetCabinetManagementUri(),
						},
					}
					.Create();
		}

		protected override IAsyncEnumerable<CabinetSummaryJson> GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
