/*
 * Second builder stage: the field and operator are chosen, and it waits for a value.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record FieldSearchConditionBuilder2
    : DisplayRecord
{
    public required ISearchField Field { get; init; }
    public required ISearchOperator Operator { get; init; }
}
