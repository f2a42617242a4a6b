/*
 * Turns each legacy Activity record into migration frames. ConvertItemAsync looks up which target
 * kinds are configured for the activity's type in ActivityAgentOptions.Converters, runs the
 * matching converter for each kind, and streams out every frame it produces. Each converter yields
 * a main packet and, where relevant, link packets to the matter or user. Each packet is gated by
 * its own include flag, which is off unless set. Link packets reuse the main packet's aggregated
 * id, so they point at the entity emitted beside them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// Agent that reads Activity rows; the include options below switch individual packet kinds on, and
/// ActivityAgentOptions chooses the converters.
/// </summary>
internal class ActivityAgent : Agent<Activity, Include_Any>
{
	//Options
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }
	public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required ActivityAgentOptions ActivityAgentOptions { protected get; init; }

	protected override bool IsEnabled()
		=> base.IsEnabled()
		&& base.IsEnabledWithout([ActivityAgentOptions]);

	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Activity Input, QueryExtractorInputContext InputContext)
	{
		// The map is rebuilt on every item. A target kind without an entry here makes TryGetValue
		// yield null, and that kind is skipped.
		ImmutableDictionary<ConvertToActivityType, Func<Activity, IEnumerable<Frame>>> converters = new Dictionary<ConvertToActivityType, Func<Activity, IEnumerable<Frame>>>()
		{
			[ConvertToActivityType.CalendarEntry] = Convert_CalendarEntries,
			[ConvertToActivityType.MatterNote] = Convert_MatterNotes,
			[ConvertToActivityType.Task] = Convert_TaskEntries,
			[ConvertToActivityType.TimeEntry] = Convert_TimeActivities,
		}.ToImmutableDictionary(x => x.Key, x => x.Value);

		// An activity type with no configured entry falls back to an empty set, so no frames are
		// yielded for it. Because it is a set, each target kind runs at most once per activity.
		ImmutableHashSet<ConvertToActivityType> to_convert_to = ActivityAgentOptions.Converters.TryGetValue(Input.ActivityType) ?? [];

		foreach (var convert_to in to_convert_to)
		{
			var frames = converters.TryGetValue(convert_to)?.Invoke(Input);
			if (frames is not null)
			foreach (var frame in frames)
			{
				yield return frame;
			}
		}
	}

	private IEnumerable<Frame> Convert_TaskEntries(Activity Input)
	{
		// Each converter aggregates Input.Id with a different known-data tag. An activity
		// converted to both a task and a note therefore gets distinct ids for each.
		string MyId = Frame.AggregateId($"{Input.Id}", KnownDatas.Selrelin_Activity_TaskEntry);
		string MatterId = $"{Input.MatterId}";
		string AssignedToUserId = $"{Input.UserId}";

		//Task
		if (FlagOptions.IsEnabled(Include_TaskEntry, false))
		{
			// Stage and Completed.At both follow Input.Completed, so an incomplete task has no
			// completion time. The due date comes from StartDate.
			yield return new Frame<TaskEntryPacket>()
			{
				Original =
				{
					Id = MyId,
					Stage = (Input.Completed ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete),
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Completed = { At = (Input.Completed ? new(Input.EndDate) : null) },
					Due = { At = new(Input.StartDate) },
					Created = { By = PolymorphicIds.FromUser($"{Input.UserId}") },
					Updated = { At = new(Input.Updated_At) },
				}, //no comments
			}.Create();
		}

		//Related Matter
		if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter, false))
		{
			// The link row takes the task's own id and also points TaskEntry at that same id,
			// tying the matter link to the task above.
			yield return new Frame<TaskEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id = MyId,
					TaskEntry = { Id = MyId },
					RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
				}
			}.Create();
		}

		//Assigned To User
		if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser, false))
		{
			// Unlike the task itself, this assignment is built with CreateIfValid rather than
			// Create.
			yield return new Frame<TaskEntryAssignedToEntityPacket>()
			{
				Original =
				{
					Id = MyId,
					TaskEntry = { Id = MyId },
					AssignedTo = PolymorphicIds.FromUser(AssignedToUserId),
				}
			}.CreateIfValid();
		}
	}

	private IEnumerable<Frame> Convert_MatterNotes(Activity Input)
	{
		//Note - Matter
		if (FlagOptions.IsEnabled(Include_MatterNote, false))
		{
			yield return new Frame<NotePacket>()
			{
				Original =
				{
					Id = Frame.AggregateId($"{Input.Id}", KnownDatas.Selrelin_Activity_Note),
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Date = new(Input.StartDate),
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					Created = { By = PolymorphicIds.FromUser($"{Input.UserId}") },
					Updated = { At = new(Input.Updated_At) },
				}
			}.Create();
		}
	}

	private IEnumerable<Frame> Convert_TimeActivities(Activity Input)
	{
		//Time Activity
		if (FlagOptions.IsEnabled(Include_TimeActivity_Unbilled, false))
		{
			// The fallback duration is the span between start and end. For example, a start of
			// 09:00 and an end of 10:30 gives 1:30, used only when Input.Hours is null.
			var hours = (Input.EndDate - Input.StartDate);

			yield return new Frame<TimeActivityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId($"{Input.Id}", KnownDatas.Selrelin_Activity_TimeActivity),
					Subject = Input.Subject,
					Description = Input.Description,
					Date = new(Input.EndDate),
					Duration = Input.Hours ?? hours,
					Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
					User = { Id = $"{Input.UserId}" },
					Created = { By = PolymorphicIds.FromUser($"{Input.UserId}") },
					Updated = { At = new(Input.Updated_At) },
				}
			}.Create();
		}
	}

	private IEnumerable<Frame> Convert_CalendarEntries(Activity Input)
	{
		string MyId = Frame.AggregateId($"{Input.Id}", KnownDatas.Selrelin_Activity_CalendarEntry);

		//Calendar Entry
		if (FlagOptions.IsEnabled(Include_CalendarEntry, false))
		{
			// The entry's date range runs from StartDate to EndDate.
			yield return new Frame<CalendarEntryPacket>()
			{
				Original =
				{
					Id = MyId,
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Date = { From = new(Input.StartDate), Till = new(Input.EndDate) },
					Created = { By = PolymorphicIds.FromUser($"{Input.UserId}") },
					Updated = { At = new(Input.Updated_At) },
				}
			}.Create();
		}

		//Calendar Entry - Matter
		if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter, false))
		{
			var MatterId = $"{Input.MatterId}";
			var MatterType = MigrationDbContextTables.MatterPacket;

			// Matter links for calendar entries use CreateIfValid, while the task's matter link
			// uses Create.
			yield return new Frame<CalendarEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id = MyId,
					CalendarEntry = { Id = MyId },
					RelatedTo = PolymorphicIds.From(MatterId, MatterType),
				}
			}.CreateIfValid();
		}

		//Calendar Entry - Participant User
		if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser, false))
		{
			// The participant is typed as a user packet and identified by the activity's raw
			// UserId.
			yield return new Frame<CalendarEntryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = MyId,
					CalendarEntry = { Id = MyId },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = $"{Input.UserId}" },
				}
			}.CreateIfValid();
		}
	}
}
