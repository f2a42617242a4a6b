#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Custom object instance documents.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the custom-object-instance family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_CustomObjectInstance
        : PacketEngineOption<CustomObjectInstancePacket>;
}
