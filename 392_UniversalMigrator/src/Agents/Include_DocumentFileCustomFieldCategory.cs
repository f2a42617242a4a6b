#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Represents custom-field-category packets, for reading, search, and filtering.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the document-file+custom-field-category family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_DocumentFileCustomFieldCategory
        : Include_CustomFieldCategory<DocumentFilePacket>;
}
