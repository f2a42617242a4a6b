/*
 * Reads every row of a given table into records that map each column name, case-insensitively, to
 * a normalized value. ListAsync checks the table name, builds a SELECT over it and passes the rows
 * through LegacyParser to Parser, which normalizes and collects each column's value.
 */
using System.Collections.Immutable;
using System.Text.RegularExpressions;
using System.Threading;
using UniversalMigrator.Extract.Jalravel.Resources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// Запись пользовательской таблицы     
/// </summary>
internal record CustomTable : LegacyRecord
{
    /// <summary>
    /// Дополнительные/пользовательские поля
    /// </summary>
    public required ImmutableDictionary<string, object> CustomFieldValues { get; init; }
    
    static CustomTable Parser(DataReaderParserContext Context)
    {
        var result = new Dictionary<string,object>(StringComparer.InvariantCultureIgnoreCase);
		foreach (var columnName in Context.ColumnNames)
		{
			var value = Context.DataReader[columnName];
			// Strings are trimmed and int becomes long, so integer columns share one type for
			// later lookups. DateTime values go through OldIsNull.
			value = value switch
			{
				DateTime dt => dt.OldIsNull(),
				string str => str.Trim(),
				int num => (long)num,
				long num => num,
				decimal num => num,
				float num => num,
				bool b => b,
				_ => value
			};

			// Columns whose converted value is null get no key, so a missing key means no value.
			if (value is not null) result[columnName] = value;
		}
	
		var temp = result.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
		return new CustomTable
		{
			CustomFieldValues = temp
		};
    }
    
    /// <summary>
    /// Взятие всех записей пользовательской таблицы     
    /// </summary>
    /// <param name="ConnectionString">Строка подключения</param>
    /// <param name="ConnectionType">Вид подключения</param>
    /// <param name="Token">Токен прерывания операции</param>
    /// <param name="Table">Таблица</param>
    public static IAsyncEnumerable<CustomTable> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Table, CancellationToken Token = default)
    {
        // Only word characters, dots, brackets and double quotes pass; a null name skips this
        // check.
        if (Table is not null && !Regex.IsMatch(Table, @"^[\w\.\[\]""]*$"))
            throw new ArgumentException("Недопустимое имя таблицы", nameof(Table));
        // The table name is spliced into the SQL text, which is why it is checked above.
        return LegacyParser.ListAsync<CustomTable>(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {Table} AS x", Token);
    }
}
