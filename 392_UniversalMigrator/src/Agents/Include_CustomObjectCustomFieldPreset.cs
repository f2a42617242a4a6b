#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Custom-object-definition preset packets, for reading, search, and filtering.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the custom-object- custom-field+preset family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_CustomObjectCustomFieldPreset
        : Include_CustomFieldPreset<CustomObjectDefinitionPacket>;
}
