namespace UniversalMigrator.Storage;

/// <summary>
/// Standard subjects of phone and fax numbers, as <see cref="CustomFieldDefinitionPacketNames"/>
/// names custom fields.
/// </summary>
public static class AddressPhoneLocationNames
{
	/// <summary>
	/// The number a contact is reached at first.
	/// </summary>
	public static string Primary { get; } = nameof(Primary);
}
