/*
 * Extracts event-entry object instances from a CenterBase source and turns each into migration
 * packets. GetItemsAsync streams instances of the resolved event definition. ConvertItemAsync
 * reads that definition's field set and sorts each instance into a calendar entry, a task entry,
 * or both by its class option. For each class it yields a main packet, related contact and matter
 * packets, and participant or assignee packets, each behind its own include setting. Participants
 * come from the instance's HTML view, and the resolved user, user-contact and contact definitions
 * sort those ids by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

class EventEntryAgent : DefinitionAgentBase<Include_Any>
{
	/// <summary>
	/// Task-branch include settings; each one decides whether ConvertItemAsync emits one kind of
	/// task packet, and the assignee ones also decide whether the HTML view is fetched.
	/// </summary>
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	/// <summary>
	/// Calendar-branch include settings, used the same way as the task ones above.
	/// </summary>
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	
	/// <summary>
	/// Supplies both the items to extract and the field names read from each instance.
	/// </summary>
	public required ResolvedEventEntryDefinitionCache Definition { protected get; init; }
	/// <summary>
	/// The ids of these three definitions sort the HTML Scheduled entries into users, user contacts
	/// and contacts; a null Value compares the entry's ObjectDefinitionId against null.
	/// </summary>
	public required ResolvedUserDefinitionCache UserDefinition { protected get; init; }
	public required ResolvedUserContactDefinitionCache UserContactDefinition { protected get; init; }
	public required ResolvedContactDefinitionCache ContactDefinition { protected get; init; }

	/// <summary>
	/// Conversion may send one HTML request per item, so concurrency follows the web-request limit.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

	protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token) =>
		ExtractItemsAsync(Definition.Value, Definition.Fields, Token: Token);

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
	{
		// Every packet is keyed on this id, so an instance without one fails conversion instead of
		// yielding anything.
		var Id = Input.Id ?? throw new InvalidOperationException();

		// With no resolved field set the instance yields no packets at all.
		var FieldSet = Definition.Value?.Fields;
		if (FieldSet != null)
		{
			var Name = Input.TryGetString(FieldSet.Name)
					   .Coalesce();
			var Description = Input.TryGetString(FieldSet.Description)
					   .Coalesce();
			var Location = Input.TryGetString(FieldSet.Location)
					   .Coalesce();
			var Notes = Input.TryGetString(FieldSet.Notes)
					   .Coalesce();
			var ClassOption = Input.TryGetString(FieldSet.Class);
			var DateFrom = Input.TryGetDateTimeOffset(FieldSet.Date_From);
			var DateTill = Input.TryGetDateTimeOffset(FieldSet.Date_Till);
			var DateDue = Input.TryGetDateTimeOffset(FieldSet.Date_Due);
			// A missing all-day flag is treated as false.
			var IsAllDayEvent = Input.TryGetBool(FieldSet.All_Day_Event) ?? false;
			var Status = GetPacketStatus(Input, FieldSet.ActiveStatus);
			var ContactId = Agent<ObjectInstanceJson, Include_Any>.GetContactId(Input.TryGetString(FieldSet.ContactId));
			var MatterId = Agent<ObjectInstanceJson, Include_Any>.GetMatterId(Input.TryGetString(FieldSet.MatterId));
			var Priority = Input.TryGetString(FieldSet.Priority)
							   .Coalesce();
			var CompletionStatus = Input.TryGetString(FieldSet.Completion_Status)
							   .Coalesce();
			var CompletionDate = Input.TryGetDateTimeOffset(FieldSet.Completion_Date);
			var ParticipatingUsers = Input.TryGetString(FieldSet.Users)
							   .Coalesce();
			string? CreatedByUserId = Input.TryGetString(FieldSet.Created_By).Coalesce();
			var CreatedAt = Input.TryGetDateTimeOffset(FieldSet.Created_At);
			var UpdatedAt = Input.TryGetDateTimeOffset(FieldSet.Updated_At);
			
			// The two checks are independent: an instance matching both class values yields both
			// calendar and task packets, and one matching neither yields nothing.
			var IsCalendarClass = FieldSet.Class_CalendarEntry.IsValue(ClassOption);
			var IsTaskClass = FieldSet.Class_TaskEntry.IsValue(ClassOption);

			// The HTML view is needed only for participants or assignees, so it is requested only
			// when such an include is enabled for the matching class.
			ObjectInstanceHtml? InputHtml = null;
			if ((IsCalendarClass && (Include_CalendarEntryParticipatingUser.IsEnabled() || Include_CalendarEntryParticipatingContact.IsEnabled()))
			    || (IsTaskClass && (Include_TaskEntryAssignedToContact.IsEnabled() || Include_TaskEntryAssignedToUser.IsEnabled())))
				InputHtml = await InputContext.ApiClient.ObjectInstances.GetObjectHtmlAsync(Input.Id).DefaultAwait();

			// With no HTML fetched all three sets are empty, so no participant packets follow;
			// ToHashSet drops duplicate ids within each set.
			HashSet<string> UserIds = (InputHtml?.Scheduled).EmptyIfNull().Where(x => x.ObjectDefinitionId == UserDefinition.Value?.Id).Select(x => x.ObjectInstanceId).ToHashSet();
			HashSet<string> UserContactIds = (InputHtml?.Scheduled).EmptyIfNull().Where(x => x.ObjectDefinitionId == UserContactDefinition.Value?.Id).Select(x => x.ObjectInstanceId).ToHashSet();
			HashSet<string> ContactIds = (InputHtml?.Scheduled).EmptyIfNull().Where(x => x.ObjectDefinitionId == ContactDefinition.Value?.Id).Select(x => x.ObjectInstanceId).ToHashSet();

			(string, HashSet<string>)[] Participants = [
				(MigrationDbContextTables.UserPacket, UserIds),
				(MigrationDbContextTables.UserPacket, UserContactIds),
				(MigrationDbContextTables.ContactPacket, ContactIds),
			];

			if (IsCalendarClass)
			{
				if (Include_CalendarEntry.IsEnabled())
				{
					// The main packet carries the mapped fields together with the serialized
					// source instance and its view URL.
					var E = new Frame<CalendarEntryPacket>
					{
						Original =
						{
							Status = Status,
							Id = Id,
							Kind = CalendarEntryPacketKind.IsAllDay(IsAllDayEvent),
							Subject = Name,
							Description = TextMember.FromText(Description),
							Location = Location,
							Date =
							{
								From = DateFrom,
								Till = DateTill
							},
							Created =
							{
								At = CreatedAt,
								By = PolymorphicIds.FromUser(CreatedByUserId)
							},
							Updated =
							{
								At = UpdatedAt
							}
						},
						Source =
						{
							Content = Agent<ObjectInstanceJson, Include_Any>.Serialize(Input),
							View_Url = GetViewUrl(Input)
						}
					}.Create();
					yield return E;
				}
				
				(bool, string?, string)[] IdsArray = [
					(Include_CalendarEntryRelatedContact.IsEnabled(), ContactId, MigrationDbContextTables.ContactPacket),
					(Include_CalendarEntryRelatedMatter.IsEnabled(), MatterId, MigrationDbContextTables.MatterPacket),
				];

				// The related packet id joins the entry id with the table name, so each entry gets
				// at most one related-contact and one related-matter packet; CreateIfValid handles
				// a missing ContactId or MatterId.
				foreach (var (ShouldInclude, InputId, NestedType) in IdsArray)
				{
					if (!ShouldInclude) continue;

					var E = new Frame<CalendarEntryRelatedEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, NestedType)!,
							CalendarEntry =
							{
								Id = Id,
							},
							RelatedTo = PolymorphicIds.From(InputId, NestedType),
						}
					}.CreateIfValid();
					yield return E;
				}

				// The where clause depends only on Type, so each set is kept or skipped as a
				// whole; a participant packet id joins the entry id with the participant id.
				foreach (var (Type, Set) in Participants)
				{
					var PE =
						from InputId in Set
						where Include_CalendarEntryParticipatingContact.Includes_Child(Type)
							  || Include_CalendarEntryParticipatingUser.Includes_Child(Type)
						let E = new Frame<CalendarEntryParticipatingEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(Id, InputId)!,
								CalendarEntry =
								{
									Id = Id,
								},
								Participant =
								{
									Type = Type,
									Id = InputId,
								}
							}
						}.Create()
						select E;
					// The query is evaluated lazily here, one packet per kept id.
					foreach (var E in PE)
						yield return E;
				}
			}

			if (IsTaskClass)
			{
				if (Include_TaskEntry.IsEnabled())
				{
					// Unlike the calendar packet, the task packet uses the due date and completion
					// date rather than the from/till range.
					var E = new Frame<TaskEntryPacket>
					{
						Original =
						{
							Status = Status,
							Id = Id,
							Stage = CompletionStatus.IsNotBlank() ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.NotStarted,
							Subject = Name,
							Description = TextMember.FromText(Description),
							Completed =
							{
								At = CompletionDate,
							},
							Due =
							{
								At = DateDue
							},
							Created =
							{
								At = CreatedAt,
								By = PolymorphicIds.FromUser(CreatedByUserId)
							},
							Updated =
							{
								At = UpdatedAt
							}
						},
						Source =
						{
							Content = Agent<ObjectInstanceJson, Include_Any>.Serialize(Input),
							View_Url = GetViewUrl(Input)
						}
					}.Create();
					yield return E;
				}
				
				(bool, string?, string)[] IdsArray = [
					(Include_TaskEntryRelatedContact.IsEnabled(), ContactId, MigrationDbContextTables.ContactPacket),
					(Include_TaskEntryRelatedMatter.IsEnabled(), MatterId, MigrationDbContextTables.MatterPacket),
				];

				// Same scheme as the calendar branch: the id is the entry id plus the table name,
				// and disabled kinds are skipped.
				foreach (var (ShouldInclude, InputId, NestedType) in IdsArray)
				{
					if (!ShouldInclude) continue;

					var E = new Frame<TaskEntryRelatedEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, NestedType)!,
							TaskEntry =
							{
								Id = Id,
							},
							RelatedTo = PolymorphicIds.From(InputId, NestedType),
						}
					}.CreateIfValid();
					yield return E;
				}

				foreach (var (Type, Set) in Participants)
				{
					// Assignees are filtered per table type, as with calendar participants, but
					// AssignedTo is built through PolymorphicIds.From from the id and table type.
					var PE =
						from InputId in Set
						where Include_TaskEntryAssignedToContact.Includes_Child(Type)
							  || Include_TaskEntryAssignedToUser.Includes_Child(Type)
						let E = new Frame<TaskEntryAssignedToEntityPacket>
						{
							Original =
							{
								Id = Frame.AggregateId(Id, InputId)!,
								TaskEntry =
								{
									Id = Id,
								},
								AssignedTo = PolymorphicIds.From(InputId, Type)
							}
						}.Create()
						select E;
					// When both class checks pass, these assignee packets follow the calendar
					// packets for the same instance.
					foreach (var E in PE)
						yield return E;
				}
			}
		}
	}
}
