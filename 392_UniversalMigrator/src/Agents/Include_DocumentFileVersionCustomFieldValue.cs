#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Represents custom-field-value packets, for reading, search, and filtering.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the document-file-version+custom-field-value family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_DocumentFileVersionCustomFieldValue
        : Include_CustomFieldValue<DocumentFileVersionPacket>;
}
