/*
 * Adds no members, so this record differs from AttributeMetadataJson only by its type.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// Record equality compares runtime types, so this never equals a base instance with identical
/// values.
/// </summary>
public record MemoAttributeMetadataJson : AttributeMetadataJson
{
}
