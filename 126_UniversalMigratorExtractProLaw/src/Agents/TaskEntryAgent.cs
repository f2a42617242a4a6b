/*
 * Turns each docket that is a task into a task packet, one packet per linked matter and one per
 * distinct attendee user, each kind behind its own include switch. The start and end dates are
 * first put in order and moved from the docket's second time zone to UTC when that zone resolves;
 * a midnight start with no end is then stretched to a full day. All packets share one task id
 * aggregated from the docket id, which ties the related-matter and assigned-user links back to the
 * task.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class TaskEntryAgent : Agent<Docket, Include_Any>
{
	public required DocketAttendeesByAttendeeGroup AttendeesByGroup { protected get; init; }
	public required DocketMattersByDocket DocketMattersByDocket { protected get; init; }
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(Docket Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// Set only when the start is exactly midnight and there is no end, marking an all-day
		// entry; it is checked before the UTC shift changes the time of day.
		var hasTimeOfDay = false;
		var dateFrom = Input.Date_From;
		var dateTill = Input.Date_Till;

		// Swap, if dates are inverted.
		if (dateFrom > dateTill)
			(dateFrom, dateTill) = (dateTill, dateFrom);

		// Determine if there was a time of day specified for the beginning.
		if (dateFrom is { } dateFromNonNull)
		{
			if (dateFromNonNull.TimeOfDay == TimeSpan.Zero && !dateTill.HasValue)
				hasTimeOfDay = true;
		}

		// Convert to UTC.
		var zone2 = TimeZoneConverter.Convert(Input.TimeZone2);
		// If the zone cannot be resolved, the dates keep their stored values unconverted.
		if (zone2 is not null)
		{
			if (dateFrom.HasValue)
			{
				var zonedFrom = dateFrom.Value;
				// The offset is dropped: the clock time is read as local to the docket's zone and
				// then converted to UTC.
				dateFrom = TimeZoneInfo.ConvertTimeToUtc(zonedFrom.DateTime, zone2);
			}
			if (dateTill.HasValue)
			{
				var zonedTill = dateTill.Value;
				dateTill = TimeZoneInfo.ConvertTimeToUtc(zonedTill.DateTime, zone2);
			}
		}

		// If the given date has no time component (is zero) and the end date was absent, set the date to be continuous from beginning until the end of the date.
		if (hasTimeOfDay && !dateTill.HasValue && dateFrom.HasValue)
			dateTill = dateFrom.Value.AddDays(1);

		var taskEntryId = Frame.AggregateId(Input.Id);
		// Distinct keeps a user listed twice in the attendee group from getting two assignment
		// packets.
		var taskAssignedToUsers = AttendeesByGroup.ByIds[Input.AttendeeGroupId].Select(x => x.UserId).Distinct().ToList();

		if (Include_TaskEntry.IsEnabled())
		{
			// Any completion date marks the task done; otherwise it stays queued, and the due date
			// falls back to the end when there is no start.
			var stage = Input.Date_Done is not null ? TaskEntryPacketStage.Done : TaskEntryPacketStage.Queue;
			var task = new TaskEntryPacket
			{
				Id = taskEntryId,
				Stage = stage,
				Subject = Input.Subject,
				Description = TextMember.FromText(Input.Description),
				Completed = { At = Input.Date_Done },
				Due = { At = dateFrom ?? dateTill },
				Created = { At = Input.Created_At, By = PolymorphicIds.FromUser(Input.Created_By) },
			}.Create();
			yield return task;
		}

		if (Include_TaskEntryRelatedMatter.IsEnabled())
		{
			using var relatedMatters = DocketMattersByDocket.ByIds[Input.Id].GetEnumerator();
			while (relatedMatters.MoveNext())
			{
				var relatedMatter = relatedMatters.Current;
				var matterId = relatedMatter.MatterId;
				var entityTableName = MigrationDbContextTables.MatterPacket;
				var related = new TaskEntryRelatedEntityPacket
				{
					Id = relatedMatter.Id,
					TaskEntry = { Id = taskEntryId },
					RelatedTo = PolymorphicIds.From(matterId, entityTableName),
				}.CreateIfValid();
				yield return related;
			}
		}

		if (Include_TaskEntryAssignedToUser.IsEnabled())
		{
			using var assignedToUsers = taskAssignedToUsers.GetEnumerator();
			while (assignedToUsers.MoveNext())
			{
				var assignedToUserId = assignedToUsers.Current;
				var assignedTo = new TaskEntryAssignedToEntityPacket
				{
					Id = Frame.AggregateId(taskEntryId, assignedToUserId),
					TaskEntry = { Id = taskEntryId },
					AssignedTo = PolymorphicIds.FromUser(assignedToUserId),
				}.CreateIfValid();
				yield return assignedTo;
			}
		}
	}

	protected override IAsyncEnumerable<Docket> GetItemsAsync(CancellationToken Token)
	{
		// Only plain docket rows whose groupware type computes to a task reach ConvertItemAsync.
		return base.GetItemsAsync(Token).Where(x => x.Type == DocketType.Docket)
			.Where(x => x.ComputeDocketGroupwareType() == DocketGoupwareType.Task);
	}
}
