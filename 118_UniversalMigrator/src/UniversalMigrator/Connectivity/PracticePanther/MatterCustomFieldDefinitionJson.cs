/*
 * Marks matter custom field definitions as their own type, with no members beyond the shared
 * definition.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record MatterCustomFieldDefinitionJson : CustomFieldDefinitionJson {
}
