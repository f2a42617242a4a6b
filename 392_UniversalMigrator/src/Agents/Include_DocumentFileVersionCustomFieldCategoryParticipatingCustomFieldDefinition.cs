#pragma warning disable CS1591 // Missing XML comment for publicly visible type or method

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents
{
    /// <summary>
    /// Represents custom-field-category+participating-custom-field-definition packets, for reading, search, and filtering.
    /// </summary>
    /// <remarks>
    /// Read-only facts for the document-file-version+custom-field-category+participating-custom-field-definition family, exposed for reading, search, and filtering.
    /// </remarks>
    public record Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition
        : Include_CustomFieldCategoryParticipatingCustomFieldDefinition<DocumentFileVersionPacket>;
}
