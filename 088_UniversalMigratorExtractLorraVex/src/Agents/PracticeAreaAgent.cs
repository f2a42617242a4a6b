using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LorraVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LorraVex.Agents;

/// <summary>
/// Emits one practice area per legacy case type when its include flag is on; an inactive one is
/// kept as archived. Matters point at it by the same id.
/// </summary>
internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		if (FlagOptions.IsEnabled(Include_PracticeArea))
		{
			yield return new Frame<PracticeAreaPacket>()
			{
				Original =
				{
					Id = Input.Id,
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
				}
			}
			.WithMeta(Input)
			.Create();
		}
	}
}
