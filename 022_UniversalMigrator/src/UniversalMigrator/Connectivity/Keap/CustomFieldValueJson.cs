/*
 * Long-keyed record whose Content stays untyped, held only as object.
 */
namespace UniversalMigrator.Connectivity.Keap;


public record CustomFieldValueJson : IdRecord<long>
{
	public object Content { get; init; }
}
