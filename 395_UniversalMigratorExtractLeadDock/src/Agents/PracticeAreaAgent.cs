/*
 * Turns each practice area in the cached source list into one practice area packet, or into none
 * when the practice area switch is off. GetItemsAsync supplies the areas from the cache, and
 * ConvertItemAsync maps a single area.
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

internal class PracticeAreaAgent : Agent<PracticeAreaJson, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea {
		protected get;
		init;
	}

	public required PracticeAreaApiCache Cache {
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		PracticeAreaJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext Context)
	{
		var PracticeAreaId = GetPracticeAreaId(Input.Id);
		if(Include_PracticeArea.IsEnabled())
		{
			// The short type name becomes the reference code and the full name the subject, each
			// replaced by NA when null, while the raw record is kept serialized with its view
			// link.
			yield return new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Id = PracticeAreaId,
					ReferenceCode = Input.TypeNameShort ?? NA,
					Subject = Input.TypeName ?? NA,
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}

	protected override IAsyncEnumerable<PracticeAreaJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
