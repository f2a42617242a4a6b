/*
 * Email delivered inline in the download reply rather than as a file: text, timestamps,
 * participants and attachments, layered on the inherited file-system entry fields.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CenterBase;

public record DbCommunicationJson
	: CommunicationJson
{
	public string? Subject { get; init; }
	public string? BodyHtml { get; init; }
	public string? BodyPlainText { get; init; }
	public string? ConversationTopic { get; init; }
	public string? DocumentName { get; init; }
	public long? EmailDirection { get; init; }
	public DateTimeOffset? LastModificationTime { get; init; }
	public string? ObjectId { get; init; }
	public string? OutlookEntryId { get; init; }
	public DateTimeOffset? ReceivedTime { get; init; }
	public string? SenderEmailType { get; init; }
	public DateTimeOffset? SentOn { get; init; }
	/// <summary>
	/// The lists are nullable, so a list absent from the JSON stays null rather than empty.
	/// </summary>
	public ImmutableArray<DbCommunicationJsonParticipant>? Recipients { get; init; }
	public DbCommunicationJsonParticipant? Sender { get; init; }
	public ImmutableArray<DbCommunicationJsonAttachment>? Attachments { get; init; }

	/// <summary>
	/// Appends the subject after the inherited type, value and size.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
}
