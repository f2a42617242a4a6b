using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

/// <summary>
/// The records that MatterTimelineEntryAgent.cs describes a matter's timeline with, as the store of
/// its version named them (a matter note, a calendar or task "event" with its related matter,
/// attendees and assignee, a communication with its participants and related matter, a status),
/// and how each becomes the build store's own frame when it is created (<see cref="MatterTimelineEntryFrames"/>):
/// NotePacket under its matter, CalendarEntryPacket, TaskEntryPacket, CalendarEntryRelatedEntityPacket,
/// TaskEntryRelatedEntityPacket, CalendarEntryParticipatingEntityPacket, TaskEntryAssignedToEntityPacket,
/// CommunicationPacket, CommunicationParticipating(Entity|PhoneNumber|EmailAddress)Packet and
/// CommunicationRelatedEntityPacket. The types are nested, so their names stay inside this agent.
/// </summary>
partial class MatterTimelineEntryAgent
{
	/// <summary>
	/// Serialized content that keeps the record it was made from, so that the store frame made from a
	/// timeline record can read what the record of the old store kept in its own columns (a note's
	/// text, an e-mail's subject, whose matter a link names).
	/// </summary>
	internal sealed record Serialized(string? Text, object? Value)
	{
		public static implicit operator string?(Serialized? Input) => Input?.Text;
	}

	/// <summary>
	/// As the base's Serialize, keeping the serialized record beside its text.
	/// </summary>
	protected static new Serialized Serialize<T>(T? Content)
		=> new(Agent<TimelineEntryJson, Include_Any>.Serialize(Content), Content);

	/// <summary>
	/// A value that may be absent (a time or a thread id that the entry does not give).
	/// </summary>
	internal readonly struct Maybe<T> where T : struct
	{
		private Maybe(T Value)
		{
			this.Value = Value;
			HasValue = true;
		}

		public T Value { get; }

		public bool HasValue { get; }

		public static Maybe<T> Empty => default;

		public T? AsNullable() => HasValue ? Value : null;

		public static implicit operator Maybe<T>(T Value) => new(Value);
	}

	/// <summary>
	/// Whether an entry lies in the past or is still open (added). The store keeps no status frame:
	/// it reads this from the entries' own dates, so a status frame is yielded but never saved.
	/// </summary>
	internal enum PacketStatus
	{
		Added,
		Had_Past,
	}

	/// <summary>
	/// The kind of id that a communication participant carries.
	/// </summary>
	internal enum CommunicationParticipatingPacketKind
	{
		UserId,
		ContactId,
		TeamId,
	}

	/// <summary>
	/// Whether a record came back filled in: loaded (it names what it points at) and not empty (it has
	/// a name to show).
	/// </summary>
	internal interface IFlagDatum
	{
		bool IsLoaded { get; }

		bool IsNotEmpty { get; }
	}

	/// <summary>
	/// The source fields of a frame: the serialized entry and its page in the service.
	/// </summary>
	internal sealed class FrameSourceFields
	{
		public Serialized? Content { get; set; }

		public string? View_Url { get; set; }
	}

	/// <summary>
	/// A frame of the old store: the record (or a status) and its source. <see cref="Create"/> gives
	/// the build store's frame for it, or null where the store has no table for it.
	/// </summary>
	internal sealed class Frame<T> : IFlagDatum where T : new()
	{
		public T Original { get; set; } = new();

		public FrameSourceFields Source { get; } = new();

		public global::UniversalMigrator.Storage.Frame? Create() => MatterTimelineEntryFrames.ToStore(Original, Source);

		bool IFlagDatum.IsLoaded => Original is IFlagDatum Datum && Datum.IsLoaded;

		bool IFlagDatum.IsNotEmpty => Original is IFlagDatum Datum && Datum.IsNotEmpty;
	}

	/// <summary>
	/// The entry's own record. A note is a matter note: one that names no record it belongs to (no
	/// Noteable_Id) is the note of the matter whose timeline listed it.
	/// </summary>
	private static object? GetObj(TimelineEntryJson Root)
		=> Root.GetObj() is NoteTimelineEntryJson { Noteable_Id: 0 } Note && Root.Parent is { } Matter
			? Note with { Noteable_Id = Matter.Id, Noteable_Type = PolymorphicJsonType.Matter }
			: Root.GetObj();

	internal sealed class MatterNotePacket
	{
		public string Id { get; set; } = string.Empty;
		public Maybe<DateTimeOffset> Updated { get; set; }
	}

	internal sealed class CalendarEntryPacket
	{
		public string Id { get; set; } = string.Empty;
		public string? Subject { get; set; }
		public string? Description { get; set; }
		public DateTimeOffset? Start_Date { get; set; }
		public DateTimeOffset? End_Date { get; set; }
		public bool All_Day { get; set; }
		public bool Alert { get; set; }
	}

	internal sealed class TaskEntryPacket
	{
		public string Id { get; set; } = string.Empty;
		public string? Subject { get; set; }
		public string? Description { get; set; }
		public DateTimeOffset? Start_Date { get; set; }
		public DateTimeOffset? End_Date { get; set; }
		public bool All_Day { get; set; }

		/// <summary>
		/// True while the task is open (not completed).
		/// </summary>
		public bool Alert { get; set; }
	}

	/// <summary>
	/// A matter that a calendar entry or a task is linked to; which of the two is told by the
	/// serialized matter (a <see cref="CalendarEntryMatterJson"/> is a calendar entry's).
	/// </summary>
	internal sealed class EventRelatedPacket
	{
		public string PacketId { get; set; } = string.Empty;
		public string? Related_PacketId { get; set; }
		public string? Related_Subject { get; set; }
		public Serialized? Related_Json { get; set; }
	}

	internal abstract class EventAttendingPacket
	{
		public string PacketId { get; set; } = string.Empty;
		public string? Attendee_PacketId { get; set; }
		public string? Attendee_Subject { get; set; }
		public string? Attendee_Email { get; set; }
		public string? Attendee_InBound_Address { get; set; }
		public string? Response_Status { get; set; }
		public Serialized? Attendee_Json { get; set; }
	}

	internal sealed class EventAttendingContactPacket : EventAttendingPacket;

	internal sealed class EventAttendingUserPacket : EventAttendingPacket;

	/// <summary>
	/// A user or a team that a task is assigned to. The store has no table of teams: a team's
	/// assignment is checked (<see cref="IFlagDatum"/>) and yielded but never saved.
	/// </summary>
	internal sealed class EventAssignedToPacket : IFlagDatum
	{
		public string PacketId { get; set; } = string.Empty;
		public string? Assigned_PacketId { get; set; }
		public string? Assigned_Subject { get; set; }
		public string? Assigned_Email { get; set; }
		public Serialized? Assigned_Json { get; set; }

		public bool IsLoaded => Assigned_PacketId.IsNotBlank();

		public bool IsNotEmpty => Assigned_Subject.IsNotBlank();

		public Frame<EventAssignedToPacket> Create() => new() { Original = this };
	}

	/// <summary>
	/// A matter that a communication is linked to.
	/// </summary>
	internal sealed class RelatedPacket
	{
		public string PacketId { get; set; } = string.Empty;
		public string? Related_PacketId { get; set; }
		public string? Related_Subject { get; set; }
		public Serialized? Related_Json { get; set; }
	}

	internal sealed class CommunicationPacket
	{
		public string Id { get; set; } = string.Empty;
		public string? Body { get; set; }
		public Maybe<DateTimeOffset> Sent { get; set; }
		public Maybe<DateTimeOffset> Received { get; set; }
		public bool Direction_InBound { get; set; }
		public bool Direction_OutBound { get; set; }
		public bool Is_Internal { get; set; }
		public Maybe<ulong> Thread_Id { get; set; }
	}

	/// <summary>
	/// One side of a communication: a user or contact by id, or a phone number (then Id is the number
	/// as text).
	/// </summary>
	internal sealed class CommunicationParticipatingPacket
	{
		public string PacketId { get; set; } = string.Empty;
		public CommunicationParticipatingPacketRole Role { get; set; }
		public string? Name { get; set; }
		public string? Email { get; set; }
		public object? Id { get; set; }
		public CommunicationParticipatingPacketKind Kind { get; set; }
	}
}

/// <summary>
/// The status of a calendar entry or a task from its dates.
/// </summary>
internal static class MatterTimelineEntryStatuses
{
	/// <summary>
	/// Had_Past once the entry has ended (its end, or else its start; an all-day entry ends with its
	/// day), Added while it is still to come or has no date.
	/// </summary>
	public static MatterTimelineEntryAgent.PacketStatus GetStatus(this DateTimeOffset? Start, bool All_Day, DateTimeOffset? End = null)
	{
		var Till = End ?? Start;

		if (Till is null)
			return MatterTimelineEntryAgent.PacketStatus.Added;

		var Ends = All_Day ? Till.Value.Date.AddDays(1) : Till.Value.UtcDateTime;

		return Ends <= DateTime.UtcNow
			? MatterTimelineEntryAgent.PacketStatus.Had_Past
			: MatterTimelineEntryAgent.PacketStatus.Added;
	}
}

/// <summary>
/// Turns the old store's timeline records (<see cref="MatterTimelineEntryAgent"/>) into the build
/// store's frames.
/// </summary>
internal static class MatterTimelineEntryFrames
{
	public static Frame? ToStore<T>(T Original, MatterTimelineEntryAgent.FrameSourceFields Source)
	{
		var Output = Original switch
		{
			MatterTimelineEntryAgent.MatterNotePacket Input => Note(Input, Source),
			MatterTimelineEntryAgent.CalendarEntryPacket Input => CalendarEntry(Input),
			MatterTimelineEntryAgent.TaskEntryPacket Input => TaskEntry(Input),
			MatterTimelineEntryAgent.EventRelatedPacket Input => EventRelated(Input),
			MatterTimelineEntryAgent.EventAttendingContactPacket Input => EventAttending(Input, MigrationDbContextTables.ContactPacket),
			MatterTimelineEntryAgent.EventAttendingUserPacket Input => EventAttending(Input, MigrationDbContextTables.UserPacket),
			MatterTimelineEntryAgent.EventAssignedToPacket Input => EventAssignedTo(Input),
			MatterTimelineEntryAgent.RelatedPacket Input => Related(Input),
			MatterTimelineEntryAgent.CommunicationPacket Input => Communication(Input, Source),
			MatterTimelineEntryAgent.CommunicationParticipatingPacket Input => CommunicationParticipating(Input),
			_ => null,
		};

		if (Output is not null)
		{
			Output.Source.Content = Source.Content?.Text ?? string.Empty;
			Output.Source.View_Url = Source.View_Url ?? string.Empty;
		}

		return Output;
	}

	/// <summary>
	/// The note's subject and text come from the note itself, its parent from the record it belongs
	/// to (a matter, or a contact).
	/// </summary>
	private static Frame Note(MatterTimelineEntryAgent.MatterNotePacket Input, MatterTimelineEntryAgent.FrameSourceFields Source)
	{
		var Note = Source.Content?.Value as NoteTimelineEntryJson;

		return new Frame<NotePacket>
		{
			Original =
			{
				Id = Input.Id,
				Subject = Note?.Subject ?? string.Empty,
				Description = { Text = Note?.Body ?? string.Empty },
				Date = Input.Updated.AsNullable(),
				Parent = Note is null || Note.Noteable_Id == 0
					? new()
					: PolymorphicIds.From($"{Note.Noteable_Id}", Note.Noteable_Type == PolymorphicJsonType.Contact
						? MigrationDbContextTables.ContactPacket
						: MigrationDbContextTables.MatterPacket)
			}
		}.Create();
	}

	private static Frame CalendarEntry(MatterTimelineEntryAgent.CalendarEntryPacket Input)
		=> new Frame<CalendarEntryPacket>
		{
			Original =
			{
				Id = Input.Id,
				Subject = Input.Subject ?? string.Empty,
				Description = { Text = Input.Description ?? string.Empty },
				Date =
				{
					From = Input.Start_Date,
					Till = Input.End_Date ?? Input.Start_Date
				}
			}
		}.Create();

	private static Frame TaskEntry(MatterTimelineEntryAgent.TaskEntryPacket Input)
		=> new Frame<TaskEntryPacket>
		{
			Original =
			{
				Id = Input.Id,
				Subject = Input.Subject ?? string.Empty,
				Description = { Text = Input.Description ?? string.Empty },
				Due = { At = Input.Start_Date },
				Stage = Input.Alert ? TaskEntryPacketStage.Incomplete : TaskEntryPacketStage.Complete
			}
		}.Create();

	/// <summary>
	/// A link to no matter (blank id) has no row.
	/// </summary>
	private static Frame? EventRelated(MatterTimelineEntryAgent.EventRelatedPacket Input)
	{
		if (Input.Related_PacketId.IsBlank())
			return null;

		var Id = Frame.AggregateId(Input.PacketId, Input.Related_PacketId!);
		var Matter = PolymorphicIds.From(Input.Related_PacketId!, MigrationDbContextTables.MatterPacket);

		return Input.Related_Json?.Value is CalendarEntryMatterJson
			? new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Id,
					CalendarEntry = { Id = Input.PacketId },
					RelatedTo = Matter
				}
			}.Create()
			: new Frame<TaskEntryRelatedEntityPacket>
			{
				Original =
				{
					Id = Id,
					TaskEntry = { Id = Input.PacketId },
					RelatedTo = Matter
				}
			}.Create();
	}

	/// <summary>
	/// The attendee's answer becomes its stage where it names one (accepted, declined, tentative).
	/// </summary>
	private static Frame? EventAttending(MatterTimelineEntryAgent.EventAttendingPacket Input, string Type)
	{
		if (Input.Attendee_PacketId.IsBlank())
			return null;

		return new Frame<CalendarEntryParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Input.PacketId, Type, Input.Attendee_PacketId!),
				CalendarEntry = { Id = Input.PacketId },
				Participant = new PolymorphicIdKindRole(Type, Input.Attendee_PacketId!),
				Stage = Enum.TryParse<CalendarEntryParticipatingPacketStage>(Input.Response_Status, true, out var Stage) ? Stage : null
			}
		}.Create();
	}

	private static Frame? EventAssignedTo(MatterTimelineEntryAgent.EventAssignedToPacket Input)
	{
		// Only users reach here: a team's assignment is yielded as the old store's frame, which the
		// store has no table for.
		if (Input.Assigned_PacketId.IsBlank())
			return null;

		return new Frame<TaskEntryAssignedToEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Input.PacketId, Input.Assigned_PacketId!),
				TaskEntry = { Id = Input.PacketId },
				AssignedTo = PolymorphicIds.FromUser(Input.Assigned_PacketId!)
			}
		}.Create();
	}

	private static Frame? Related(MatterTimelineEntryAgent.RelatedPacket Input)
	{
		if (Input.Related_PacketId.IsBlank())
			return null;

		return new Frame<CommunicationRelatedEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Input.PacketId, Input.Related_PacketId!),
				Communication = { Id = Input.PacketId },
				RelatedTo = PolymorphicIds.From(Input.Related_PacketId!, MigrationDbContextTables.MatterPacket)
			}
		}.Create();
	}

	/// <summary>
	/// A text message or an e-mail (told by the serialized entry); the thread becomes the
	/// conversation, the sent and received times the date range. Direction is carried by the
	/// participants' roles.
	/// </summary>
	private static Frame Communication(MatterTimelineEntryAgent.CommunicationPacket Input, MatterTimelineEntryAgent.FrameSourceFields Source)
	{
		var Entry = Source.Content?.Value;

		return new Frame<CommunicationPacket>
		{
			Original =
			{
				Id = Input.Id,
				Kind = Entry switch
				{
					EmailTimelineEntryJson => CommunicationPacketKind.Email,
					TextMessageTimelineEntryJson => CommunicationPacketKind.TextMessage,
					_ => CommunicationPacketKind.Unknown
				},
				Subject = (Entry as EmailTimelineEntryJson)?.Subject ?? string.Empty,
				Body = { Text = Input.Body ?? string.Empty },
				Date =
				{
					From = Input.Sent.AsNullable(),
					Till = Input.Received.AsNullable()
				},
				ConversationId = Input.Thread_Id.HasValue ? $"{Input.Thread_Id.Value}" : string.Empty
			}
		}.Create();
	}

	/// <summary>
	/// A phone number (an id given as text) becomes a phone participant; a user or contact id an
	/// entity participant; a participant without id its name and e-mail address. A team has no table
	/// in the store and is named by its address only.
	/// </summary>
	private static Frame? CommunicationParticipating(MatterTimelineEntryAgent.CommunicationParticipatingPacket Input)
	{
		switch (Input.Id)
		{
			case string PhoneNumber:
				if (PhoneNumber.IsBlank())
					return null;

				return new Frame<CommunicationParticipatingPhoneNumberPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Input.PacketId, $"{Input.Role}", PhoneNumber),
						Communication = { Id = Input.PacketId },
						Role = Input.Role,
						Participant =
						{
							Name = Input.Name ?? string.Empty,
							PhoneNumber = PhoneNumber
						}
					}
				}.Create();

			case null:
				return CommunicationParticipantParser.FromText(Input.PacketId, Input.Role,
					Frame.AggregateId(Input.PacketId, $"{Input.Role}", Input.Email ?? Input.Name ?? string.Empty),
					Input.Email, Input.Name)?.Create();

			default:
				var Type = Input.Kind switch
				{
					MatterTimelineEntryAgent.CommunicationParticipatingPacketKind.UserId => MigrationDbContextTables.UserPacket,
					MatterTimelineEntryAgent.CommunicationParticipatingPacketKind.ContactId => MigrationDbContextTables.ContactPacket,
					_ => null
				};

				if (Type is null)
					return null;

				var Id = $"{Input.Id}";

				return new Frame<CommunicationParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Input.PacketId, $"{Input.Role}", Type, Id),
						Communication = { Id = Input.PacketId },
						Role = Input.Role,
						Participant = new PolymorphicIdKindRole(Type, Id)
					}
				}.Create();
		}
	}
}
