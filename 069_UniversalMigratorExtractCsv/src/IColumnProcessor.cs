/*
 * Defines a converter that derives one typed value from a dynamic CSV record.
 */
namespace UniversalMigrator.Extract.Csv;

public interface IColumnProcessor<T>
{
    T GetValue(DynamicCsv Input);
}
