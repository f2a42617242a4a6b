/*
 * Turns each office in the cached source list into one office packet, or into none when the office
 * switch is off. GetItemsAsync supplies the offices from the cache, and ConvertItemAsync maps a
 * single office.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Extract.LeadDocket.Caches;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using static UniversalMigrator.Common.LeadDocket.LeadDocketIdentification;
using static UniversalMigrator.Common.LeadDocket.LeadDocketUrlKind;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

using static Constants;

internal class OfficeAgent : Agent<OfficeJson, Include_Any>
{
	public required Include_Office Include_Office {
		protected get;
		init;
	}

	public required OfficeApiCache Cache {
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		OfficeJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext Context)
	{
		var OfficeId = GetOfficeId(Input.Id);
		if(Include_Office.IsEnabled())
		{
			// A missing office name becomes NA, and the raw record is kept serialized in
			// Source.Content along with its view link.
			yield return new Frame<OfficePacket>
			{
				Original =
				{
					Id = OfficeId,
					Subject = Input.OfficeName ?? NA,
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<OfficeJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
