using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Each office row becomes an office under the office id that matters and users take part in; an
/// inactive one stays inactive.
/// </summary>
internal class OfficeAgent : Agent<Office, Include_Any>
{
	public required Include_Office Include_Office { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
	{
		if (Include_Office.IsEnabled())
		{
			yield return new Frame<OfficePacket>
			{
				Original =
				{
					Id = GetOffficeId(Input.Id),
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Description,
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
				},
			}.Create();
		}
	}
}
