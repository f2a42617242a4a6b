namespace UniversalMigrator.Extract.Csv;

/// <summary>
/// A column configuration that builds the parser for its records.
/// </summary>
public interface IDynamicCsvParserSource<T>
{
    IDynamicCsvParser<T> GetParser();
}
