/*
 * Turns each TimeEntryTemplate into one time activity template packet when
 * Include_TimeActivityTemplate is enabled, and yields nothing otherwise.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class TimeActivityTemplateAgent : Agent<TimeEntryTemplate, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntryTemplate Input, QueryExtractorInputContext InputContext)
	{
		var TimeActivityTemplateId = GetTimeActivityTemplateId(Input.Id);

		//  Template

		if (Include_TimeActivityTemplate.IsEnabled())
		{
			// The reference code and its sub-code are joined with the same helper that builds
			// matter display numbers, so templates and matters share that format.
			var ReferenceCode = MatterPacket.Create_DisplayNumber(Input.ReferenceCode, Input.ReferenceCodeSub);

			var Frame = new Frame<TimeActivityTemplatePacket>();
			Frame.Original.Id = TimeActivityTemplateId;
			Frame.Original.ReferenceCode = ReferenceCode;
			Frame.Original.Subject = Input.Subject;

			var Created = Frame
				.WithMeta(Input, TargetTimeZone)
				.Create();
			yield return Created;
		}
	}
}
