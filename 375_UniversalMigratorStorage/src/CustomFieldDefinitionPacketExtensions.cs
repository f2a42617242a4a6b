/*
 * Standardizes a definition's computed subject through
 * CustomFieldDefinitionPacketNames.StandardizedName.
 */
namespace UniversalMigrator.Storage;

public static class CustomFieldDefinitionPacketExtensions {
	public static string Subject_Standardized(this CustomFieldDefinitionPacket This) => CustomFieldDefinitionPacketNames.StandardizedName(This.Subject_Computed());
}
