/*
 * Emits one MatterStagePacket frame carrying the stage Id and Subject for each legacy matter
 * stage, unless Include_MatterStage is disabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

class MatterStageAgent : Agent<MatterStage, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
	{
		// A null Id throws before the include switch is consulted.
		string Id = Input.Id ?? throw Assert.Failure();

		if (!Include_MatterStage.IsEnabled())
		{
			yield break;
		}

		yield return new Frame<MatterStagePacket>
		{
			Original =
			{
				Id = Id,
				Subject = Input.Subject,
			}
		}.Create();
	}
}
