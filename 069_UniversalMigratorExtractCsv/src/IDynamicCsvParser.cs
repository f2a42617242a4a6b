namespace UniversalMigrator.Extract.Csv;

/// <summary>
/// Turns one untyped CSV row into a typed record.
/// </summary>
public interface IDynamicCsvParser<T>
{
    T Parse(DynamicCsv Input);
}
