/*
 * Maps each legacy time entry template to a time-activity template packet, emitting one frame when
 * templates are included and nothing otherwise; the template's inactive flag becomes the packet
 * status.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents
{
	internal class TimeEntryTemplateAgent : Agent<TimeEntryTemplate, Include_Any>
	{
		public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntryTemplate Input, QueryExtractorInputContext InputContext)
		{
			// The id is computed even when templates are excluded and no frame is yielded.
			var Id = GetTimeEntryTemplateId(Input.Id);

			if (Include_TimeActivityTemplate.IsEnabled())
			{
				yield return new Frame<Storage.TimeActivityTemplatePacket>
				{
					Original =
					{
						Status = Input.IsInactive ? PacketStatus.Inactive : PacketStatus.Active,
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Description = Input.Description,
						HourlyRate = Input.Rate
					}
				}.Create();
			}
		}
	}
}
