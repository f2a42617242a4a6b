/*
 * First builder stage: it holds only the chosen field and waits for an operator.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record FieldSearchConditionBuilder
    : DisplayRecord
{
    public required ISearchField Field { get; init; }
}
