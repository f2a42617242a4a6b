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
}
