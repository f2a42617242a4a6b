/*
 * Emits one matter stage packet per distinct status found on legacy matters when the matter stage
 * include is enabled. The status string serves as both the packet id and its subject.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Packets;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class MatterStageAgent : Agent<string, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		var id = Input;
		var Include_Matter_Stage = Include_MatterStage.IsEnabled();
		if (Include_Matter_Stage)
		{
			var __IntermediateValue__ =
								new Frame<MatterStagePacket>
				{
					Original =
					{
						Id = id,
						Subject = Input
					}
				}
			.Create();
			yield return __IntermediateValue__;
		}
	}

    /// <summary>
    /// Distinct stops repeated statuses from producing several stage packets with the same id.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<UniversalMigrator.Extract.ProLaw.Legacy.Matter>().Select(x => x.Status).Distinct();
}
