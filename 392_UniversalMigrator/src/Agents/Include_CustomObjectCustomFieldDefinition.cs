#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Custom field definition documents attached to custom objects.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the custom-object- custom-field family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_CustomObjectCustomFieldDefinition 
        : Include_CustomFieldDefinition<CustomObjectDefinitionPacket>;
}
