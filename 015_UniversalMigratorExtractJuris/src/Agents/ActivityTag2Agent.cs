/*
 * Turns each ActivityTag2 source row into at most one ActivityTagPacket frame, copying reference
 * code, subject and description; nothing is yielded while Include_ActivityTag is disabled.
 */
using static System.StringExtensions;
using UniversalMigrator.Extract.Juris.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Agents;


namespace UniversalMigrator.Extract.Juris.Agents;


internal class ActivityTag2Agent
	:
	Agent<ActivityTag2, Include_Any>
{
	public required Include_ActivityTag Include_ActivityTag
	{
		protected get; init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTag2 Input, QueryExtractorInputContext InputContext)
	{
		// This is the same GetActivityTag2Id mapping that ActivityTimeEntryAgent applies to a time
		// entry's ActivityTag2, so its tag links point at these ids.
		var ActivityTagId = GetActivityTag2Id(Input.Id);

		if (Include_ActivityTag.IsEnabled())
		{
			yield return
				new Frame<ActivityTagPacket>
				{
					Original =
					{
						Id = ActivityTagId,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
						Description = Input.Description,
					},
				}.Create();
		}
	}
}
