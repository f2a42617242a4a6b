/*
 * Turns each legacy event record into migration frames for a calendar entry, a task entry, or
 * both, depending on two conversion settings and the event's own record type. ConvertItemAsync
 * builds one aggregate id from the event's key, id, contact and matter, and every frame for that
 * event is keyed from it, so calendar and task frames share one id. Each helper is a lazy iterator
 * gated by its own include flag and emits a main record, contact and matter links, user
 * participants resolved through the user and group caches, or a category link. GetItemsAsync drops
 * events with one What code before any conversion runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

/// <summary>
/// Agent over EventEntry inputs whose dependencies are required init-only properties with protected
/// getters, so the host sets them once at construction and only this class and its subclasses read
/// them.
/// </summary>
internal class EventEntryAgent
	: Agent<EventEntry, Include_Any>
{
	/// <summary>
	/// Calendar-side include flags; each helper checks its flag with FlagOptions.IsEnabled, and a
	/// disabled flag skips only that kind of frame.
	/// </summary>
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }

	/// <summary>
	/// Task-side include flags, checked the same way as the calendar flags above.
	/// </summary>
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	/// <summary>
	/// Users and UsersByGroup feed ResolveUsers for participants and assignees, while WhatLookup
	/// and WhereLookup turn event codes into subject and location text.
	/// </summary>
	public required UserCache Users { protected get; init; }
	public required WhoCache WhoLookup { protected get; init; }
	public required WhatCache WhatLookup { protected get; init; }
	public required WhereCache WhereLookup { protected get; init; }

	public required UsersByGroupCache UsersByGroup { protected get; init; }

	/// <summary>
	/// Read once per event in ConvertItemAsync; the two settings are independent, so one event can
	/// yield both kinds of record.
	/// </summary>
	public required Convert_Event_To_CalendarEntry Convert_Events_To_CalendarEntries { protected get; init; }
	public required Convert_Event_To_TaskEntry Convert_Events_To_TaskEntries { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EventEntry Input, QueryExtractorInputContext InputContext)
	{
		// Null Id, ContactId or MatterId become empty strings, so the same event always maps to
		// the same id; the task helpers reuse this value as their task id.
		string Original_CalendarEntryId = Frame.AggregateId($"{Input.PrimaryKey}", Input.Id ?? "", Input.ContactId ?? "", Input.MatterId ?? "");
		var entries = new List<IEnumerable<Frame>>();

		// Always makes every event a calendar entry; Default uses the event's own record type. Any
		// other setting yields no calendar entry.
		var isCalendarEntry =
			Convert_Events_To_CalendarEntries.TryGetValue() == RecordTypeConversion.Always ||
			(Convert_Events_To_CalendarEntries.TryGetValue() == RecordTypeConversion.Default &&
			 Input.RecordType == EventEntryType.CalendarEntry);
		// Same rule for tasks: with both settings at Always, every event yields a calendar entry
		// and a task entry under the same id.
		var isTaskEntry =
			Convert_Events_To_TaskEntries.TryGetValue() == RecordTypeConversion.Always ||
			(Convert_Events_To_TaskEntries.TryGetValue() == RecordTypeConversion.Default &&
			 Input.RecordType == EventEntryType.TaskEntry);

		if (isCalendarEntry)
		{
			// The collection holds three unstarted iterators; no helper body runs until the loop
			// below enumerates it.
			entries.Add([
				ConvertCalendarEntry(Original_CalendarEntryId, Input),
				ConvertCalendarEntryParticipants(Original_CalendarEntryId, Input),
				ConvertCalendarEntryCategoryLink(Original_CalendarEntryId, Input),
			]);
		}

		if (isTaskEntry)
		{
			entries.Add([
				ConvertTaskEntry(Original_CalendarEntryId, Input),
				ConvertTaskEntryParticipants(Original_CalendarEntryId, Input),
			]);
		}

		// Flattens the groups in order: all calendar frames first, then task frames, each in the
		// order their helpers yield them.
		foreach (var X in entries)
		{
			foreach (var Y in X)
			{
				yield return Y;
			}
		}
	}

	/// <summary>
	/// Subject falls back to the raw What code and Location to the raw Where code when the lookup
	/// has no match; for example, a What code absent from WhatLookup.ById becomes the subject text
	/// itself. Description is the Note, unchanged.
	/// </summary>
	private void GetEventMembers(EventEntry Input, out string Subject, out string Description, out string Location)
	{
		var Subject_1 = Input.What;
		if (WhatLookup.ById.TryGetValue(Input.What, out var Subject_2)) Subject_1 = Subject_2.Subject;
		var Location_1 = Input.Where;
		if (WhereLookup.ById.TryGetValue(Input.Where, out var Location_2)) Location_1 = Location_2.Subject;
		Subject = Subject_1;
		Description = Input.Note;
		Location = Location_1;
	}

	private IEnumerable<Frame> ConvertCalendarEntry(string Original_CalendarEntryId, EventEntry Input)
	{
		GetEventMembers(Input, out string Subject, out string Description, out string Location);

		// The main record is built with Create, whereas the link frames below go through
		// CreateIfValid.
		if (FlagOptions.IsEnabled(Include_CalendarEntry))
		{
			var X = new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Id = Original_CalendarEntryId,
					Subject = Subject,
					Description = TextMember.FromText(Description),
					Location = Location,
					Date =
					{
						From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
						Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value),
					},
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Input.Created_By),
					},
				},
			}.Create();
			yield return X;
		}

		// Each tuple pairs an include flag with the target id and table; the link id joins the
		// entry id with the table name, giving one contact link and one matter link per entry at
		// most.
		foreach (var X in new[]
		{
			(FlagOptions.IsEnabled(Include_CalendarEntryRelatedContact), Input.ContactId ?? "", MigrationDbContextTables.ContactPacket),
			(FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter), Input.MatterId ?? "", MigrationDbContextTables.MatterPacket),
		})
		{
			var (Y, Person_1, Migration_Table) = X;
			if (Y)
			{
				var Z = new Frame<CalendarEntryRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Original_CalendarEntryId, Migration_Table),
						CalendarEntry =
						{
							Id = Original_CalendarEntryId
						},
						RelatedTo = PolymorphicIds.From(Person_1, Migration_Table),
					},
				}.CreateIfValid();
				yield return Z;
			}
		}
	}

	private IEnumerable<Frame> ConvertCalendarEntryParticipants(string Original_CalendarEntryId, EventEntry Input)
	{
		if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser))
		{
			// ResolveUsers expands the Who value through the user and group caches, and
			// WithIndexes pairs each user with its position, which becomes DisplayOrder (0 for the
			// first user, and so on).
			foreach (var (Display_1, Person_1) in ResolveUsers(Input.Who, Users, UsersByGroup).WithIndexes())
			{
				var X = new Frame<CalendarEntryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Original_CalendarEntryId, Person_1.Id),
						DisplayOrder = Display_1,
						CalendarEntry =
						{
							Id = Original_CalendarEntryId
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = Person_1.Id,
						},
						Created =
						{
							At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(Input.Created_By),
						},
					},
				}.Create();
				yield return X;
			}
		}

		// The event's contact is added as a participant, keyed like the user participants above.
		if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingContact))
		{
			var Contact_Id = Input.ContactId ?? "";
			var Migration_Table = MigrationDbContextTables.ContactPacket;
			var X = new Frame<CalendarEntryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Original_CalendarEntryId, Contact_Id),
					CalendarEntry =
					{
						Id = Original_CalendarEntryId
					},
					Participant =
					{
						Type = Migration_Table,
						Id = Contact_Id,
					},
				},
			}.CreateIfValid();
			yield return X;
		}
	}

	private IEnumerable<Frame> ConvertCalendarEntryCategoryLink(string Original_CalendarEntryId, EventEntry Input)
	{
		// The link is emitted only when WhatLookup.ByIds has a non-null first entry for the What
		// code; the category id is the raw What code, and the participant is this calendar entry.
		if (FlagOptions.IsEnabled(Include_CalendarEntryCategoryParticipatingCalendarEntry) &&
		    WhatLookup.ByIds[Input.What].FirstOrDefault() is { } What_Code)
		{
			var X = new Frame<CalendarEntryCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Original_CalendarEntryId, Input.What),
					CalendarEntryCategory =
					{
						Id = Input.What,
					},
					Participant =
					{
						Type = MigrationDbContextTables.CalendarEntryPacket,
						Id = Original_CalendarEntryId
					},
				},
			}.Create();
			yield return X;
		}
	}

	/// <summary>
	/// Id is the aggregate id computed in ConvertItemAsync, so task frames and calendar frames for
	/// one event share it.
	/// </summary>
	private IEnumerable<Frame> ConvertTaskEntry(string Id, EventEntry Input)
	{
		GetEventMembers(Input, out string Subject, out string Description, out string Location);

		if (FlagOptions.IsEnabled(Include_TaskEntry))
		{
			// Urgent has no match in the target scale and maps to High; any priority outside the
			// four listed values becomes Normal.
			var Priority = Input.Priority switch
			{
				EventEntryPriority.Low => TaskEntryPacketPriority.Low,
				EventEntryPriority.Normal => TaskEntryPacketPriority.Normal,
				EventEntryPriority.High => TaskEntryPacketPriority.High,
				EventEntryPriority.Urgent => TaskEntryPacketPriority.High,
				_ => TaskEntryPacketPriority.Normal,
			};

			// Due.At takes Date_From, and Date_Till is not carried over; Source holds the whole
			// serialized event next to the mapped fields.
			var X = new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id = Id,
					Stage = TaskEntryPacketStages.Parse(Input.Status),
					Subject = Subject,
					Description = TextMember.FromText(Description),
					Due =
					{
						At = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
					},
					Priority = Priority,
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Input.Created_By),
					},
				},
				Source =
				{
					Content = SerializeToString(Input),
				},
			}.Create();
			yield return X;
		}

		// Mirrors the calendar link loop, but builds TaskEntryRelatedEntityPacket frames keyed
		// from the task id.
		foreach (var X in new[]
		{
			(FlagOptions.IsEnabled(Include_TaskEntryRelatedContact), Input.ContactId ?? "", MigrationDbContextTables.ContactPacket),
			(FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter), Input.MatterId ?? "", MigrationDbContextTables.MatterPacket),
		})
		{
			var (Y, Person_1, Migration_Table) = X;
			if (Y)
			{
				var Z = new Frame<TaskEntryRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Migration_Table),
						TaskEntry =
						{
							Id = Id
						},
						RelatedTo = PolymorphicIds.From(Person_1, Migration_Table),
					},
				}.CreateIfValid();
				yield return Z;
			}
		}
	}

	private IEnumerable<Frame> ConvertTaskEntryParticipants(string Original_CalendarEntryId, EventEntry Input)
	{
		if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser))
		{
			// Resolves users the same way as the calendar participants; each user's Id goes into
			// both the frame id and AssignedTo, and its position becomes DisplayOrder.
			foreach (var (Display_1, Person_1) in ResolveUsers(Input.Who, Users, UsersByGroup).WithIndexes())
			{
				var X = new Frame<TaskEntryAssignedToEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Original_CalendarEntryId, Person_1.Id),
						DisplayOrder = Display_1,
						TaskEntry =
						{
							Id = Original_CalendarEntryId
						},
						AssignedTo = PolymorphicIds.FromUser(Person_1.Id),
						Created =
						{
							At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(Input.Created_By),
						},
					},
				}.Create();
				yield return X;
			}
		}
	}

	/// <summary>
	/// Filters the base item stream lazily, so an event whose What text equals this code never
	/// reaches ConvertItemAsync and produces no frames.
	/// </summary>
	protected override IAsyncEnumerable<EventEntry> GetItemsAsync(CancellationToken Token)
	{
		return base.GetItemsAsync(Token).Where(x => !x.What.AsText().Equals("<excluded-what-code>"));
	}
}
