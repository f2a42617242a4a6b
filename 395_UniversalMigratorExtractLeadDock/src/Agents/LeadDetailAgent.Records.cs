using System.Globalization;
using System.Text.RegularExpressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

/// <summary>
/// The records, kinds and helpers that LeadDetailAgent.cs builds the lead's matter records with. A
/// record is the agent's own shape of one store packet: each turns into its frames on the way out of
/// the agent (see <see cref="ConvertOutput"/>), so what the agent yields lands in the store. The types
/// are nested, so their names stay inside this agent.
/// </summary>
internal partial class LeadDetailAgent
{
	/// <summary>
	/// A record of the lead's case file, turned into store frames when the agent yields it.
	/// </summary>
	internal interface IFileRecord
	{
		IEnumerable<Frame> ToFrames();
	}

	/// <summary>
	/// The records leave the agent as their frames; anything else as it is.
	/// </summary>
	protected override IEnumerable<object> ConvertOutput(object Item)
		=> Item is IFileRecord Record ? Record.ToFrames() : [Item];

	internal enum OfficeParticipatingMatterType
	{
		Primary,
	}

	internal enum PacketRole
	{
		Primary,
		Secondary,
		Other,
	}

	internal enum MatterParticipatingContactType
	{
		Other,
	}

	internal enum CustomFieldType
	{
		Date,
	}

	internal enum MatterNoteType
	{
		GeneralNote,
		FileNote,
		Email,
	}

	internal enum CommunicationType
	{
		Email,
	}

	internal enum CommunicationStatus
	{
		None,
	}

	internal enum CommunicationPriority
	{
		None,
	}

	internal enum FolderType
	{
		MatterDocuments,
	}

	/// <summary>
	/// The lead's matter in an office: an office participation of the matter.
	/// </summary>
	internal sealed record OfficeParticipatingMatterRecord : IFileRecord
	{
		public long? OfficeId { get; init; }
		public string MatterId { get; init; } = "";
		public OfficeParticipatingMatterType ParticipationType { get; init; }

		public IEnumerable<Frame> ToFrames()
		{
			var Office_Id = GetOfficeId(OfficeId);
			return new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Office_Id, MatterId),
					Office = { Id = Office_Id },
					Participant = { Type = MigrationDbContextTables.MatterPacket, Id = MatterId, Role = $"{ParticipationType}" },
				},
			}.CreateIfValid().Yield().WhereIsNotNull();
		}
	}

	/// <summary>
	/// A user in the lead's matter, in a role; the office and billing stay unset here.
	/// </summary>
	internal sealed record MatterParticipatingUserRecord : IFileRecord
	{
		public PacketRole Type { get; init; }
		public string MatterId { get; init; } = "";
		public string UserId { get; init; } = "";
		public string? OfficeId { get; init; }
		public string? BillableType { get; init; }
		public decimal? BillableRate { get; init; }

		/// <summary>
		/// A user that no lookup resolved (a blank id) gives no participation.
		/// </summary>
		public IEnumerable<Frame> ToFrames()
			=> new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(MatterId, UserId, $"{Type}"),
					Matter = { Id = MatterId },
					Participant = { Type = MigrationDbContextTables.UserPacket, Id = UserId, Role = $"{Type}" },
				},
			}.CreateIfValid().Yield().WhereIsNotNull();
	}

	/// <summary>
	/// A charge on the lead's matter. The lead detail names only the matter, no amount or activity, so
	/// a charge gives no store record.
	/// </summary>
	internal sealed record ChargeRecord : IFileRecord
	{
		public string MatterId { get; init; } = "";

		public IEnumerable<Frame> ToFrames() => [];
	}

	/// <summary>
	/// A contact in the lead's matter, in its role and source order; the first is the primary one.
	/// </summary>
	internal sealed record MatterParticipatingContactRecord : IFileRecord
	{
		public MatterParticipatingContactType Type { get; init; }
		public string? Role { get; init; }
		public int RoleOrder { get; init; }
		public string MatterId { get; init; } = "";
		public string ContactId { get; init; } = "";
		public bool IsPrimary { get; init; }

		public IEnumerable<Frame> ToFrames()
			=> new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(MatterId, ContactId),
					DisplayOrder = RoleOrder,
					Matter = { Id = MatterId },
					Participant = { Type = MigrationDbContextTables.ContactPacket, Id = ContactId, Role = Role ?? $"{Type}", Kind = IsPrimary ? $"{PacketRole.Primary}" : "" },
				},
			}.CreateIfValid().Yield().WhereIsNotNull();
	}

	/// <summary>
	/// A task of the lead: the task, its matter and its assigned user where they are named.
	/// </summary>
	internal sealed record TaskEntryRecord : IFileRecord
	{
		public string? MatterId { get; init; }
		public string? ContactId { get; init; }
		public string? Description { get; init; }
		public DateTimeOffset? TaskDate { get; init; }
		public bool IsCompleted { get; init; }
		public DateTimeOffset? CompletedDate { get; init; }
		public string? AssignedUserId { get; init; }

		public IEnumerable<Frame> ToFrames()
		{
			// The source gives a task no id: it is keyed by what it says, under its matter.
			var Task_Id = Frame.PrefixId("Task", Frame.HashId(MatterId ?? "", Description ?? "", $"{TaskDate:O}"));
			yield return new Frame<TaskEntryPacket>
			{
				Original =
				{
					Id = Task_Id,
					Subject = Description ?? "",
					Description = TextMember.FromText(Description),
					Due = { At = TaskDate },
					Completed = { At = IsCompleted ? CompletedDate : null },
				},
			}.Create();

			if (MatterId.IsNotBlank())
			{
				yield return new Frame<TaskEntryRelatedEntityPacket>
				{
					Original =
					{
						Id = Task_Id,
						TaskEntry = { Id = Task_Id },
						RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					},
				}.CreateIfValid();
			}

			if (AssignedUserId.IsNotBlank())
			{
				yield return new Frame<TaskEntryAssignedToEntityPacket>
				{
					Original =
					{
						Id = Task_Id,
						TaskEntry = { Id = Task_Id },
						AssignedTo = PolymorphicIds.FromUser(AssignedUserId),
					},
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// A value of one of the matter's custom fields; <see cref="SetValue"/> gives it its kind and value.
	/// </summary>
	internal sealed record MatterCustomFieldValueRecord : IFileRecord
	{
		public string MatterId { get; init; } = "";
		public string CustomFieldId { get; init; } = "";
		public CustomFieldType Type { get; private set; }
		public object? Value { get; private set; }

		public void SetValue(CustomFieldType Type, object? Value)
		{
			this.Type = Type;
			this.Value = Value;
		}

		public IEnumerable<Frame> ToFrames()
			=> new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(MatterId, CustomFieldId),
					Value = CustomFieldValuePacket.StringValue(Value),
					Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					CustomFieldDefinition = { Id = CustomFieldId },
				},
			}.CreateIfValid().Yield().WhereIsNotNull();
	}

	/// <summary>
	/// A note on the lead's matter: a general note, a file note (correspondence) or an e-mail.
	/// </summary>
	internal sealed record MatterNoteRecord : IFileRecord
	{
		public string MatterId { get; init; } = "";
		public string? DocumentId { get; init; }
		public string? Author { get; init; }
		public bool Important { get; init; }
		public string? Subject { get; init; }
		public string? Note { get; init; }
		public MatterNoteType NoteType { get; init; }
		public DateTimeOffset? CreatedDate { get; init; }

		public IEnumerable<Frame> ToFrames()
			=> new Frame<NotePacket>
			{
				Original =
				{
					// The source gives these notes no id: each is keyed by its kind, date and text.
					Id = Frame.PrefixId("Note", Frame.HashId(MatterId, $"{NoteType}", $"{CreatedDate:O}", Subject ?? "", Note ?? "")),
					Subject = Subject ?? "",
					Description = TextMember.FromText(Note),
					Date = CreatedDate,
					Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					Created = { At = CreatedDate },
				},
			}.CreateIfValid().Yield().WhereIsNotNull();
	}

	/// <summary>
	/// A communication of the lead's matter: the communication and its related matter.
	/// </summary>
	internal sealed record CommunicationRecord : IFileRecord
	{
		public CommunicationType Type { get; init; }
		public CommunicationStatus Status { get; init; }
		public CommunicationPriority Priority { get; init; }
		public string? Note { get; init; }
		public string? Subject { get; init; }
		public string? MatterId { get; init; }
		public DateTimeOffset? Date { get; init; }

		public IEnumerable<Frame> ToFrames()
		{
			var Communication_Id = Frame.PrefixId("Communication", Frame.HashId(MatterId ?? "", $"{Type}", $"{Date:O}", Subject ?? "", Note ?? ""));
			yield return new Frame<CommunicationPacket>
			{
				Original =
				{
					Id = Communication_Id,
					Kind = Type switch
					{
						_ => CommunicationPacketKind.Email,
					},
					Subject = Subject ?? "",
					Body = TextMember.FromText(Note),
				},
			}.Create();

			if (MatterId.IsNotBlank())
			{
				yield return new Frame<CommunicationRelatedEntityPacket>
				{
					Original =
					{
						Id = Communication_Id,
						Communication = { Id = Communication_Id },
						RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					},
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// A text given as HTML, with its plain text.
	/// </summary>
	internal sealed record HtmlText(TextMember Member)
	{
		public string PlainText => Member.Text;
	}

	/// <summary>
	/// A blank text gives null.
	/// </summary>
	protected static HtmlText? Html(string? Input)
		=> Input.IsBlank() ? null : new HtmlText(TextMember.FromHtmlOrText(Input));

	/// <summary>
	/// A record of the lead's file, built by <paramref name="Create"/> from a blank one.
	/// </summary>
	protected static TRecord CreateFileRecord<TRecord>(Func<TRecord, TRecord> Create) where TRecord : IFileRecord, new()
		=> Create(new TRecord());

	/// <summary>
	/// The records of the lead's file that <paramref name="Create"/> builds (see <see cref="CreateFileRecord"/>).
	/// </summary>
	protected static async IAsyncEnumerable<object> CreateFileRecords<TRecord>(Func<TRecord, TRecord> Create) where TRecord : IFileRecord, new()
	{
		await Task.CompletedTask;
		yield return CreateFileRecord(Create);
	}

	/// <summary>
	/// A document frame created: a file or version under the matter takes the matter as its parent's
	/// type, and the version reference given to a file (<see cref="LeadDetailFrames.Version"/>) its
	/// link to view.
	/// </summary>
	protected static Frame CreateFile<TPacket>(Frame<TPacket> File) where TPacket : Packet, new()
	{
		if (File.Original is DocumentContentPacket Content && Content.Parent.Id.IsNotBlank() && Content.Parent.Type.IsBlank())
			Content.Parent.Type = MigrationDbContextTables.MatterPacket;
		if (File is Frame<DocumentFilePacket> Document && File.Source.View_Url.IsBlank() && Document.Version.Url.IsNotBlank())
			File.Source.View_Url = Document.Version.Url!;
		return File.Create();
	}

	/// <summary>
	/// The folder that holds a lead's documents of one kind.
	/// </summary>
	protected static string GetFolderId(string Id, FolderType Type) => Frame.PrefixId($"{Type}", Id);

	/// <summary>
	/// A custom field of the matter that the agent itself names.
	/// </summary>
	protected static string GetCustomFieldId(string Name) => GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Name);

	/// <summary>
	/// A user named by full name: the user's id where the name is a known user's, else the name itself
	/// (as <see cref="Agent{TData, TOptions}.GetUserId_ByFullName"/>); no name gives an empty id.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	protected string GetUserId(string? FullName) => GetUserId_ByFullName(FullName, Users_ByFullName);

	/// <summary>
	/// A participant's role by name; a name that is no role gives Other.
	/// </summary>
	protected static PacketRole GetPacketRole(LeadDetailJsonMatterParticipant Participant)
		=> Enum.TryParse<PacketRole>(Participant.Role, ignoreCase: true, out var Role) && Enum.IsDefined(Role) ? Role : PacketRole.Other;

	protected static bool HasContent(long? Value) => Value.HasValue;

	/// <summary>
	/// The first of the dates that has a value, as its Value (null where none has).
	/// </summary>
	protected static CoalescedDate CoalesceNullable(params DateTimeOffset?[] Values) => new(Values.FirstOrDefault(x => x.HasValue));

	protected readonly record struct CoalescedDate(DateTimeOffset? Value);

	/// <summary>
	/// A date given as text; blank or unreadable text gives null. A date without an offset is taken as UTC.
	/// </summary>
	protected static DateTimeOffset? GetDate(string? Value)
		=> DateTimeOffset.TryParse(Value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var Date) ? Date : null;

	/// <summary>
	/// The date that a date member holds when the service leaves it unset.
	/// </summary>
	protected static DateTimeOffset FirstDateOnly { get; } = new(DateTime.MinValue, TimeSpan.Zero);

	/// <summary>
	/// The characters that a file-system name cannot hold.
	/// </summary>
	private static readonly Regex _rename_regex = new($"[{Regex.Escape(new string([.. Path.GetInvalidFileNameChars(), '/', '\\', ':', '*', '?', '"', '<', '>', '|']))}]", RegexOptions.Compiled);

	/// <summary>
	/// A character that a file-system name cannot hold, made safe: an underscore for each.
	/// </summary>
	protected static string SanitizeName(string Value) => new('_', Value.Length);
}
