#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Represents document-file-version-preset packets, for reading, search, and filtering.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the document-file-version+custom-field-preset family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_DocumentFileVersionCustomFieldPreset
        : Include_CustomFieldPreset<DocumentFileVersionPacket>;
}
