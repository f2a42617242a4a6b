using UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Agents;

/// <summary>
/// Turns each legacy office into an office; an inactive one is archived. Users point at it by its
/// id (GetOfficeId).
/// </summary>
internal class OfficeAgent : Agent<Office, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
	{
		if (Include_Office.IsEnabled())
			yield return new Frame<OfficePacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
					Id = GetOfficeId(Input.Id),
					Subject = Input.Description,
				},
			}
			.WithMeta(Input)
			.CreateIfValid();
	}
}
