/*
 * Converts each legacy matter stage into a single matter-stage frame carrying its converted id,
 * reference code and subject, or yields nothing when the matter-stage include option is disabled.
 */
namespace UniversalMigrator.Extract.WelnoVo.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

internal class MatterStageAgent : Agent<MatterStage, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
	{
		var id = GetMatterStageId(Input.Id);

		if (this.Include_MatterStage.IsEnabled())
		{
			yield return new Frame<MatterStagePacket>
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject
				}
			}.Create();
		}
	}
}
