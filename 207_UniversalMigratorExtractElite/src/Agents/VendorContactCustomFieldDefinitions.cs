/*
 * Holds the two definition ids shared by the definition and value agents. Status_1099 is simply
 * its own property name.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

static class VendorContactCustomFieldDefinitions
{
	public static string TIN { get; } = CustomFieldDefinitionPacketNames.Tax_IdentificationNumber;
	public static string Status_1099 { get; } = nameof(Status_1099);
}
