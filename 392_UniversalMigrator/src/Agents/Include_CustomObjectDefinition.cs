#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Custom object definition and custom field instance documents.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the custom-object-definition family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_CustomObjectDefinition 
        : PacketEngineOption<CustomObjectDefinitionPacket>;
}
