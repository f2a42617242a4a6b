namespace UniversalMigrator.Storage;

/// <summary>
/// Standard slots of e-mail addresses, as <see cref="NotePacketNames"/> names notes.
/// </summary>
public static class EmailAddressPacketNames
{
	/// <summary>
	/// The first address of its parent.
	/// </summary>
	public static string Primary { get; } = nameof(Primary);

	/// <summary>
	/// The second address of its parent.
	/// </summary>
	public static string Secondary { get; } = nameof(Secondary);

	/// <summary>
	/// The further addresses of its parent, held together.
	/// </summary>
	public static string AdditionalEmails { get; } = nameof(AdditionalEmails);
}
