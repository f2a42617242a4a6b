/*
 * Turns one field, one operator and one value into a single query parameter pair.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record FieldSearchCondition
    : DisplayRecord, ISearchCondition
{
    public required ISearchField Field { get; init; }
    public required ISearchOperator Operator { get; init; }
    public required ISearchValue Value { get; init; }

    /// <summary>
    /// This is a lazy iterator, so the three getters run only when the result is enumerated. It
    /// yields exactly one pair. For example, Property42 with IsLessThan gives the key
    /// "Property42&lt;", paired with the value's string.
    /// </summary>
    public IEnumerable<(string, string)> GetQueryParameters()
    {
        var Name = this.Field.GetName();
        var Operator = this.Operator.GetOperatorAsString();
        var Value = this.Value.GetValueAsString();
        var FullName = $"{Name}{Operator}";
        yield return (FullName, Value);
    }
}
