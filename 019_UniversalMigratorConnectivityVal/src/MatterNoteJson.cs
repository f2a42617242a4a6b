/*
 * Immutable record types describe a matter note read from JSON: its dates, subject and text, a
 * note type, and links to related records typed as JsonRecord<string>. Per-kind detail sits in
 * separate phone-call, text-message, email and value sub-records. Email carries three optional
 * recipient lists. Two of the records add fields to the debugger display built by their base.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

public record MatterNoteJson : JsonRecord<string>
{
	/// <summary>
	/// Declared non-nullable with null! as the default, so this and the other null! properties stay
	/// null if the JSON never sets them.
	/// </summary>
	public JsonRecord<string> Topic { get; init; } = null!;

	public JsonRecord<string> Staff { get; init; } = null!;

	public JsonRecord<string> Case { get; init; } = null!;

	public JsonRecord<string> StaffModified { get; init; } = null!;

	public JsonRecord<string> StaffCreated { get; init; } = null!;

	public DateTimeOffset EntryDateUtc { get; init; }

	public DateTimeOffset LastModified { get; init; }

	public DateTimeOffset DateCreatedUtc { get; init; }

	public DateTimeOffset DateModifiedUtc { get; init; }

	public string? Subject { get; init; }

	public string? Text { get; init; }

	public bool IsPlainText { get; init; }

	public MatterNoteJsonType NoteType { get; init; }

	public MatterNoteJsonPhoneCall PhoneCall { get; init; } = null!;

	public MatterNoteJsonTextMessage TextMessage { get; init; } = null!;

	public MatterNoteJsonEmail Email { get; init; } = null!;

	public MatterNoteJsonValue Value { get; init; } = null!;

	/// <summary>
	/// Adds Subject to the base debugger display data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}

public record MatterNoteJsonValue : JsonRecord<string>
{
}

public record MatterNoteJsonPhoneCall : JsonRecord<string>
{
}

public record MatterNoteJsonTextMessage : JsonRecord<string>
{
}

public record MatterNoteJsonEmail : JsonRecord<string>
{
	public string? Subject { get; init; }

	public string? Name { get; init; }

	public string? From { get; init; }

	public DateTimeOffset SentDate { get; init; }

	/// <summary>
	/// Nullable, so a missing list (null) stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<MatterNoteJsonEmailRecipient>? ToRecipients { get; init; }

	public ImmutableArray<MatterNoteJsonEmailRecipient>? CcRecipients { get; init; }

	public ImmutableArray<MatterNoteJsonEmailRecipient>? BccRecipients { get; init; }

	public string? ConversationId { get; init; }

	public string? MessageId { get; init; }
}

/// <summary>
/// Derives from the non-generic JsonRecord, unlike the other records here.
/// </summary>
public record MatterNoteJsonEmailRecipient : JsonRecord
{
	public string? Name { get; init; }

	public string? Address { get; init; }

	/// <summary>
	/// Address goes into the display data and Name into its postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Address).Postfix.Add(Name);
}
