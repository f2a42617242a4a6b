using System.Collections.Immutable;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Extract.MireLia.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia;

/// <summary>
/// Writes the packets that an agent builds as queries: <see cref="Create"/> gives the packets to
/// write, and <see cref="Add"/> puts each into a frame ready to save.
/// </summary>
internal static class Writer
{
	internal static class Create
	{
		public static IAsyncEnumerable<CalendarEntryCategoryPacket> CalendarEntryCategory(CalendarEntryCategoryPacket Original) => new[] { Original }.ToAsyncEnumerable();

		/// <summary>
		/// The communication, and each address of its description as an e-mail address that it
		/// went to.
		/// </summary>
		public static IAsyncEnumerable<Packet> Communication(CommunicationWrite Input)
		{
			var Id = Input.Id;
			var Output = new List<Packet>
			{
				new CommunicationPacket
				{
					Id = Id,
					ReferenceCode = $"{Input.ReferenceCode}",
					Subject = Input.Subject ?? string.Empty,
					// The medium (e-mail) is the store's kind; a communication without one keeps the
					// kind it was given.
					Kind = Input.Medium.IsNotBlank() ? Input.Medium! : Input.Kind ?? CommunicationPacketKind.Unknown,
					Date = { From = Utc(Input.TransmissionDateTime), Till = Utc(Input.ReceivedDateTime) },
					Body = { Text = Input.Memo ?? string.Empty },
					StatusOfRecord = Input.Status.IsNotBlank() ? new TextMember { Text = Input.Status! } : null,
				},
			};

			foreach (var Address in Input.Description.Where(x => x.IsNotBlank()).Distinct(StringComparer.OrdinalIgnoreCase))
			{
				Output.Add(new CommunicationParticipatingEmailAddressPacket
				{
					Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.To}", Address),
					Communication = { Id = Id },
					Role = CommunicationParticipatingPacketRole.To,
					Participant = { Email = Address, Name = Address },
				});
			}

			return Output.ToAsyncEnumerable();
		}

		/// <summary>
		/// The user who owns the communication, as its participant in the ownership's role.
		/// </summary>
		public static IAsyncEnumerable<CommunicationParticipatingEntityPacket> CommunicationOwnership(CommunicationOwnershipWrite Input) =>
			One(UserParticipant(Input.CommunicationReferenceCode, Input.UserReferenceCode, Input.Kind, null));

		public static IAsyncEnumerable<CommunicationParticipatingEntityPacket> CommunicationParticipatingUser(CommunicationParticipatingUserWrite Input) =>
			One(UserParticipant(Input.CommunicationReferenceCode, Input.UserReferenceCode, Input.Role, Input.EmailMessage));

		/// <summary>
		/// A team (a user category of the store) as a participant; a team that the communication is
		/// for and one that only its matter brings in are two participants.
		/// </summary>
		public static IAsyncEnumerable<CommunicationParticipatingEntityPacket> CommunicationParticipatingTeam(CommunicationParticipatingTeamWrite Input)
		{
			var CommunicationId = $"{Input.CommunicationReferenceCode}";
			return One(new CommunicationParticipatingEntityPacket
			{
				Id = Frame.AggregateId(CommunicationId, MigrationDbContextTables.UserCategoryPacket, Input.TeamCode, $"{Input.PrimarilyForParticipants}"),
				Communication = { Id = CommunicationId },
				Role = RoleOf(Input.Role),
				Participant = { Type = MigrationDbContextTables.UserCategoryPacket, Id = Input.TeamCode, Role = Input.Role },
			});
		}

		public static IAsyncEnumerable<CommunicationRelatedEntityPacket> CommunicationRelatedMatter(CommunicationRelatedMatterWrite Input)
		{
			var CommunicationId = $"{Input.CommunicationReferenceCode}";
			var MatterId = $"{Input.MatterReferenceCode}";
			return One(new CommunicationRelatedEntityPacket
			{
				Id = Frame.AggregateId(CommunicationId, MigrationDbContextTables.MatterPacket, MatterId),
				Communication = { Id = CommunicationId },
				RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
			});
		}

		/// <summary>
		/// The document as an attachment of the communication.
		/// </summary>
		public static IAsyncEnumerable<CommunicationRelatedDocumentFilePacket> CommunicationRelatedDocumentFile(CommunicationRelatedDocumentFileWrite Input) =>
			One(new CommunicationRelatedDocumentFilePacket
			{
				Id = Input.Id,
				Communication = { Id = $"{Input.CommunicationReferenceCode}", Kind = CommunicationRelatedDocumentFilePacketKind.Email },
				DocumentFile = { Id = Input.DocumentFileId, Kind = CommunicationRelatedDocumentFilePacketKind.Attachment },
			});

		/// <summary>
		/// The document under its file name; the store keeps no description, content type or memo
		/// flag of a document.
		/// </summary>
		public static IAsyncEnumerable<DocumentFilePacket> DocumentFile(DocumentFileWrite Input) =>
			One(new DocumentFilePacket
			{
				Id = Input.Id,
				File = { Name = Path.GetFileNameWithoutExtension(Input.Name ?? string.Empty), Extension = Path.GetExtension(Input.Name ?? string.Empty).TrimStart('.') },
			});

		/// <summary>
		/// A version of the document: its content is the file that an attachment's stream stands for,
		/// or the text of any other stream.
		/// </summary>
		public static IAsyncEnumerable<DocumentFileVersionPacket> DocumentFileVersion(DocumentFileVersionWrite Input)
		{
			var Output = new DocumentFileVersionPacket
			{
				Id = Frame.AggregateId(Input.DocumentFileId, Input.VersionNumber),
				ReferenceCode = Input.VersionNumber,
				Status = Input.IsCurrent ? PacketStatus.Current : PacketStatus.Active,
				DocumentFile = { Id = Input.DocumentFileId },
			};
			if (Input.Content is AttachmentStream Attachment)
			{
				Output.Content.FromPath = Attachment.Path;
				Output.File.Name = Path.GetFileNameWithoutExtension(Attachment.Path);
				Output.File.Extension = Path.GetExtension(Attachment.Path).TrimStart('.');
			}
			else if (Input.Content is { } Content)
			{
				Output.Content.FromText = System.Text.Encoding.UTF8.GetString(Content.ToArray());
			}
			return One(Output);
		}

		private static CommunicationParticipatingEntityPacket UserParticipant(long CommunicationReferenceCode, UserCode User, string Role, string? EmailAddress)
		{
			var CommunicationId = $"{CommunicationReferenceCode}";
			return new CommunicationParticipatingEntityPacket
			{
				Id = Frame.AggregateId(CommunicationId, Role, User.Id),
				Communication = { Id = CommunicationId },
				Role = RoleOf(Role),
				// The address that the user took part by is the participation's kind.
				Participant = { Type = MigrationDbContextTables.UserPacket, Id = User.Id, Role = Role, Kind = EmailAddress ?? string.Empty },
			};
		}

		/// <summary>
		/// The store's role for a role name of the profile: the dispatchers sent it, the e-mail
		/// participants received it, any other role is another part.
		/// </summary>
		private static CommunicationParticipatingPacketRole RoleOf(string Role)
		{
			var Profile = Mapping.ExtractData.Profile;
			return Role == Profile.CommunicationDispatchers ? CommunicationParticipatingPacketRole.From
				: Role == Profile.CommunicationEmailParticipants ? CommunicationParticipatingPacketRole.To
				: CommunicationParticipatingPacketRole.Other;
		}

		private static DateTimeOffset? Utc(DateTime? Input) => Input is { } Value ? new DateTimeOffset(DateTime.SpecifyKind(Value, DateTimeKind.Utc)) : null;

		private static IAsyncEnumerable<T> One<T>(T Input) => new[] { Input }.ToAsyncEnumerable();
	}

	public static Frame<TPacket> Add<TPacket>(TPacket Original)
		where TPacket : Packet, new() => new Frame<TPacket>(Original).Create();

	/// <summary>
	/// A packet of one of the kinds that <see cref="Create.Communication"/> gives, in a frame of
	/// its own kind.
	/// </summary>
	public static Frame Add(Packet Original) => Original switch
	{
		CommunicationPacket x => Add(x),
		CommunicationParticipatingEmailAddressPacket x => Add(x),
		_ => throw new ArgumentException($"No frame is made for {Original.GetType().Name}.", nameof(Original)),
	};
}

/// <summary>
/// A communication to write: its id and code, its matter, subject, description (the addresses it
/// went to), memo, version, medium, status, kind and dates. The store keeps no matter, version or
/// validity date on a communication packet: its matter is written as a related matter.
/// </summary>
internal sealed record CommunicationWrite
{
	public required string Id { get; init; }
	public long ReferenceCode { get; init; }
	public long? MatterReferenceCode { get; init; }
	public string? Subject { get; init; }
	public ImmutableArray<string> Description { get; init; } = [];
	public string? Memo { get; init; }
	public long VersionSequence { get; init; }
	public string? Medium { get; init; }
	public string? Status { get; init; }
	public string? Kind { get; init; }
	public DateOnly? TransmissionDateOn { get; init; }
	public DateTime? TransmissionDateTime { get; init; }
	public DateTime? ReceivedDateTime { get; init; }
}

internal sealed record CommunicationOwnershipWrite
{
	public required long CommunicationReferenceCode { get; init; }
	public required UserCode UserReferenceCode { get; init; }
	public required string Kind { get; init; }
}

internal sealed record CommunicationParticipatingUserWrite
{
	public required long CommunicationReferenceCode { get; init; }
	public required UserCode UserReferenceCode { get; init; }
	public required string Role { get; init; }
	public string? EmailMessage { get; init; }
}

internal sealed record CommunicationParticipatingTeamWrite
{
	public required long CommunicationReferenceCode { get; init; }
	public required string TeamCode { get; init; }
	public required string Role { get; init; }
	public bool PrimarilyForParticipants { get; init; }
}

internal sealed record CommunicationRelatedMatterWrite
{
	public required long CommunicationReferenceCode { get; init; }
	public required string Role { get; init; }
	public required long MatterReferenceCode { get; init; }
}

internal sealed record CommunicationRelatedDocumentFileWrite
{
	public required long CommunicationReferenceCode { get; init; }
	public required string DocumentFileId { get; init; }
	public required string Id { get; init; }
}

internal sealed record DocumentFileWrite
{
	public required string Id { get; init; }
	public string? Name { get; init; }
	public string? ContentType { get; init; }
	public string? Description { get; init; }
	public bool IsMemo { get; init; }
}

internal sealed record DocumentFileVersionWrite
{
	public required string DocumentFileId { get; init; }
	public required string VersionNumber { get; init; }
	public bool IsCurrent { get; init; }
	public MemoryStream? Content { get; init; }
}
