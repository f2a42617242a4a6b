using System.Collections.Immutable;
using UniversalMigrator.Extract.MireLia.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// The communication as the engine's CommunicationAgent reads it: its codes, its assignments (the
/// sender and each address it went to, with their roles), its attachments and its dates, all taken
/// from the columns of its row.
/// </summary>
internal partial record Communication
{
	/// <summary>
	/// The communication's own code: its row id, so that the writes that name it by code reach the
	/// packet that carries its id.
	/// </summary>
	public long? ReferenceCode => Id;

	/// <summary>
	/// The matters it belongs to: the one matter of its row, none when the row names none.
	/// </summary>
	public ImmutableArray<long?> Matter_RCs => Matter_Id != 0 ? [Matter_Id] : [];

	/// <summary>
	/// The code of the user who sent it: the table keeps the user who entered the row.
	/// </summary>
	public string Sender_RC => Created_By;

	/// <summary>
	/// The table keeps one version of each communication.
	/// </summary>
	public long Version_Seq => 1;

	/// <summary>
	/// The table holds e-mails (sender, To, CC and BCC lists).
	/// </summary>
	public CommunicationMedium? Medium => CommunicationMedium.Email;

	/// <summary>
	/// A communication with a date has gone out; one without is a draft.
	/// </summary>
	public CommunicationStatus? Status => Date_From is null ? CommunicationStatus.Draft : CommunicationStatus.Sent;

	/// <summary>
	/// The table does not say how a communication came in, so none is given.
	/// </summary>
	public CommunicationImportType? ImportType => null;

	public DateOnly? Validity_Date => Date_From is { } Date ? DateOnly.FromDateTime(Date) : null;

	public DateTime? Sent_TS => Date_From;

	/// <summary>
	/// The table keeps no time of receipt.
	/// </summary>
	public DateTime? Received_TS => null;

	/// <summary>
	/// The key of its contents in the memos: memos find the row they belong to by its id.
	/// </summary>
	public long? Contents => Id;

	/// <summary>
	/// The sender (entered by the user of <see cref="Created_By"/>) as the dispatcher, the To and CC
	/// addresses as e-mail participants and the BCC addresses as e-mail participants who only have
	/// access; each address is its own token and, as the table names no user for it, its own code.
	/// </summary>
	public ImmutableArray<CommunicationAssignment> Assigned_Refs =>
	[
		.. Sender.IsNotBlank() ? [new CommunicationAssignment(Created_By, [Messaging.CommunicationDispatchers], Sender)] : Array.Empty<CommunicationAssignment>(),
		.. To.Concat(CC).Select(x => new CommunicationAssignment(x, [Messaging.CommunicationEmailParticipants], x)),
		.. BCC.Select(x => new CommunicationAssignment(x, [Messaging.CommunicationEmailParticipants_AccessOnly], x)),
	];

	/// <summary>
	/// One document for each attachment that the row lists.
	/// </summary>
	public ImmutableArray<CommunicationDocumentRef> Document_Refs => [.. Attachments.Select(x => new CommunicationDocumentRef(x, new CommunicationAttachment(x)))];

	/// <summary>
	/// The communication as the context that its memo's headings are read in.
	/// </summary>
	public CommunicationGraph ToGraph() => new(Id, Subject, Matter_Id);
}

/// <summary>
/// One party of a communication: the code of its user, its roles (the first one counts) and the
/// address it took part by.
/// </summary>
internal sealed record CommunicationAssignment(string User_RC, ImmutableArray<string?> DealingOutRole_Refs, string? EmailToken);

/// <summary>
/// An attachment of a communication; its text is its id.
/// </summary>
internal sealed record CommunicationDocumentRef(string Id, CommunicationAttachment Document)
{
	public override string ToString() => Id;
}

/// <summary>
/// An attachment as the communication lists it: a file name or path.
/// </summary>
internal sealed record CommunicationAttachment(string Path)
{
	public string Name => System.IO.Path.GetFileName(Path.TrimEnd('/', '\\'));

	public string MimeType => HeyRed.Mime.MimeTypesMap.GetMimeType(Name);

	public string Description => Path;

	/// <summary>
	/// The attachment's content, read from its path when the version is saved.
	/// </summary>
	public MemoryStream BytesStream => new AttachmentStream(Path);
}

/// <summary>
/// An empty stream that stands for the file at <see cref="Path"/>; the writer hands the path on to
/// the document version, whose content is read from there.
/// </summary>
internal sealed class AttachmentStream(string Path) : MemoryStream
{
	public string Path { get; } = Path;
}

/// <summary>
/// The communication as the context of its memo: the heading of an entry of its memo that names
/// none is its subject.
/// </summary>
internal sealed record CommunicationGraph(long Id, string? Subject, long Matter_Id);

internal enum CommunicationMedium
{
	Email,
}

internal enum CommunicationStatus
{
	Draft,
	Sent,
	Read,
}

internal enum CommunicationImportType
{
	Imported,
}

/// <summary>
/// The name (upper case) and the label of a medium, status or import type.
/// </summary>
internal sealed record CommunicationDescriptor(string Name, string Label);

internal static class CommunicationDescriptors
{
	/// <summary>
	/// An e-mail is labelled with the store's e-mail kind.
	/// </summary>
	public static CommunicationDescriptor? GetSourceDescriptor(this CommunicationMedium Input) => Input switch
	{
		CommunicationMedium.Email => new($"{Input}".ToUpperInvariant(), CommunicationPacketKind.Email),
		_ => null,
	};

	public static CommunicationDescriptor? GetDescriptor(this CommunicationMedium Input) => Input.GetSourceDescriptor();

	public static CommunicationDescriptor? GetSourceDescriptor(this CommunicationStatus Input) => new($"{Input}".ToUpperInvariant(), $"{Input}");

	public static CommunicationDescriptor? GetDescriptor(this CommunicationStatus Input) => Input.GetSourceDescriptor();

	public static CommunicationDescriptor? GetDescriptor(this CommunicationImportType Input) => new($"{Input}".ToUpperInvariant(), $"{Input}");
}
