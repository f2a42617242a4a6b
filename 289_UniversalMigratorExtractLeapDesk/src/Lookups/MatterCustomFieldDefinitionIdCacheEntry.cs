/*
 * A table and field id pair listed by the matter custom field cache.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal record MatterCustomFieldDefinitionIdCacheEntry : IdRecord<string>
{
    public required string TableId { get; init; }
    public required string FieldId { get; init; }
}
