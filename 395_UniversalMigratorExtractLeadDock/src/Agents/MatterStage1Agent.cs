/*
 * Turns each top-level matter status from the cached source list into matter stage packets: one
 * for the status itself and one for each of its sub-statuses, linked back to it as parent.
 * GetItemsAsync supplies the statuses from the cache, and ConvertItemAsync maps a single status,
 * yielding nothing when the matter stage switch is off.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeadDocket.Extensions;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Extract.LeadDocket.Caches;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using static UniversalMigrator.Common.LeadDocket.LeadDocketIdentification;
using static UniversalMigrator.Common.LeadDocket.LeadDocketUrlKind;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

using static Constants;

internal class MatterStage1Agent : Agent<MatterStage1Json, Include_Any>
{
	public required Include_MatterStage Include_MatterStage {
		protected get;
		init;
	}

	public required MatterStage1ApiCache Cache {
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterStage1Json Header,
		QueryExtractorInputContext InputContext,
		AgentContext Context)
	{
		if(Include_MatterStage.IsEnabled())
		{
			var MatterStage1Id = GetMatterStage1Id(Header.Id);
			yield return new Frame<MatterStagePacket>
			{
				Original =
				{
					Id = MatterStage1Id,
					DisplayOrder = Header.DisplayOrder,
					Subject = Header.StatusName ?? NA,
				},
				Source =
				{
					Content = SerializeToString(Header),
					View_Url = GetViewUrl(Header),
				},
			}.Create();
		}

		// The status frame above is yielded first, so each sub-status frame comes after its parent
		// in the output.
		if(Include_MatterStage.IsEnabled())
		{
			var MatterStage1Id = GetMatterStage1Id(Header.Id);
			// A null SubStatuses list yields no child frames.
			foreach(var SubStatus in Header.SubStatuses.EmptyIfNull())
			{
				// ParentMatterStage takes the stage-1 id, so each sub-status points to the status
				// it came from.
				var MatterStage2Id = GetMatterStage2Id(SubStatus.Id);
				yield return new Frame<MatterStagePacket>
				{
					Original =
					{
						Id = MatterStage2Id,
						DisplayOrder = SubStatus.DisplayOrder,
						Subject = SubStatus.SubStatusName ?? NA,
						ParentMatterStage =
						{
							Id = MatterStage1Id,
						},
					},
					Source =
					{
						Content = SerializeToString(SubStatus),
						View_Url = GetViewUrl(SubStatus),
					},
				}.Create();
			}
		}
	}

	/// <summary>
	/// The cache itself is the async sequence of top-level statuses.
	/// </summary>
	protected override IAsyncEnumerable<MatterStage1Json> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
