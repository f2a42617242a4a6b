/*
 * Turns each company record into one company contact packet with the company id and full name,
 * when the contact include is enabled.
 */
using JetBrains.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class CompanyAgent : Agent<Company, Include_Any>
{
	public required Include_Contact Include_Contact { protected get; init; }
	public required EntityCache Entities { protected get; init; }

    [MustDisposeResource]
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Company Input, QueryExtractorInputContext InputContext)
	{
		string Id = Input.Id;

		// The status is Finished only when the first entity cached under this id is enabled; a
		// missing or disabled entity gives Void.
		if (Include_Contact.IsEnabled())
			yield return new Frame<ContactPacket>()
			{
				Original =
				{
					Status = Entities.ByIds[Id].FirstOrDefault()?.Enabled == true
						? PacketStatus.Finished : PacketStatus.Void,

					Id = Id, Kind = ContactPacketKind.Company,
					FullName = Input.FullName
				},
			}.Create();
	}
}
