using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DynamicsBase;

/// <summary>
/// The contact gender choices, kept as presets of the contact gender custom field: a choice's preset
/// id is this prefix with the choice's value, for the choice list and the contacts alike.
/// </summary>
public static class Genders
{
	public static string Packet { get; } = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender);
}

/// <summary>
/// The contact marital status choices, kept as presets of the contact marital status custom field
/// (see <see cref="Genders"/>).
/// </summary>
public static class MaritalStatuses
{
	public static string Packet { get; } = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status);
}
