namespace UniversalMigrator.Storage;

/// <summary>
/// Slot names of a contact's addresses, phone numbers and e-mail addresses. Each ends the id of its
/// child record, so renaming one changes the ids of records that were already migrated.
/// </summary>
public static class ContactPacketNames
{
	public static string ContactAddress_Mailing { get; } = nameof(ContactAddress_Mailing);

	public static string ContactAddress_Personal { get; } = nameof(ContactAddress_Personal);

	public static string ContactEmailAddress_Personal { get; } = nameof(ContactEmailAddress_Personal);

	public static string ContactPhoneNumber_Business { get; } = nameof(ContactPhoneNumber_Business);

	public static string ContactPhoneNumber_Fax { get; } = nameof(ContactPhoneNumber_Fax);

	public static string ContactPhoneNumber_Mobile { get; } = nameof(ContactPhoneNumber_Mobile);

	public static string ContactPhoneNumber_Other { get; } = nameof(ContactPhoneNumber_Other);

	public static string ContactPhoneNumber_Personal { get; } = nameof(ContactPhoneNumber_Personal);

	// The table names that callers at another version read from here: the contact and matter packets
	// (as the parent of a custom field) and the custom field preset packet (as a field kind that
	// links to a preset).
	public static string ContactPacketName => MigrationDbContextTables.ContactPacket;

	public static string MatterPacketName => MigrationDbContextTables.MatterPacket;

	public static string CustomFieldPresetPacketName => MigrationDbContextTables.CustomFieldPresetPacket;
}
