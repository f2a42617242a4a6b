/*
 * Holds a preset value under a custom field definition, with a link to a parent preset; it is
 * valid only when its definition reference is also valid.
 */
namespace UniversalMigrator.Storage;

public class CustomFieldPresetPacket
    : CategoryPacket,
      IHasCustomFieldDefinitionId
{
    public override bool IsValid() => base.IsValid() && CustomFieldDefinition.IsValid();

    public CustomFieldDefinitionPacketId CustomFieldDefinition { get; set; } = new();

    public CustomFieldPresetPacketId ParentCustomFieldPreset { get; set; } = new();
}
