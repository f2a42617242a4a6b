namespace UniversalMigrator.Storage;

/// <summary>
/// Standard subjects of notes, as <see cref="CustomFieldDefinitionPacketNames"/> names custom fields.
/// </summary>
public static class NotePacketNames
{
	/// <summary>
	/// A note that comments on its parent.
	/// </summary>
	public static string Comment { get; } = nameof(Comment);

	/// <summary>
	/// A note on how its parent pays.
	/// </summary>
	public static string PaymentComment { get; } = nameof(PaymentComment);

	/// <summary>
	/// A note on a danger that its parent faces, and the note that explains it.
	/// </summary>
	public static string Danger { get; } = nameof(Danger);

	public static string DangerExplanation { get; } = nameof(DangerExplanation);

	/// <summary>
	/// A note on a danger for its parent's human resources, and the note that explains it.
	/// </summary>
	public static string DangerHr { get; } = nameof(DangerHr);

	public static string DangerHrExplanation { get; } = nameof(DangerHrExplanation);

	/// <summary>
	/// A contact's own notes, and the notes carried over from the legacy system.
	/// </summary>
	public static string ContactNotes { get; } = nameof(ContactNotes);

	public static string Legacy { get; } = nameof(Legacy);

	public static string Note { get; } = nameof(Note);
}
