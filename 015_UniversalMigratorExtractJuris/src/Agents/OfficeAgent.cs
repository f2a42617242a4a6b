using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// Each location becomes an office, under the office id that matters take part in.
/// </summary>
internal class OfficeAgent : Agent<Office, Include_Office>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
	{
		yield return new Frame<OfficePacket>
		{
			Original =
			{
				Id = GetOfficeId(Input.Id),
				ReferenceCode = Input.Id,
				Subject = Input.Description,
			},
		}.Create();
	}
}
