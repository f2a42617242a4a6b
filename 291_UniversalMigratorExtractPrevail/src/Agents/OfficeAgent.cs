using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// Turns one office into an office packet under <see cref="Agent{TData, TOptions}.GetOfficeId"/>,
/// only when offices are enabled.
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
					Id = GetOfficeId(Input.Id),
					ReferenceCode = Input.Id,
					Subject = Input.Name,
					Description = Input.URL,
					Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
					Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
				}
			}.CreateIfValid();
	}
}
