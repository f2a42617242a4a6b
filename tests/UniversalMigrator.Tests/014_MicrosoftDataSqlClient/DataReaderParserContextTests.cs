/*
 * Checks how the parser context reads the current row of a data reader over an in-memory
 * DataTable. Values come by column name or ordinal, converted to the asked type. DBNull or
 * unconvertible text gives the type's default, and an unknown column name throws.
 */
using System.Data;

namespace UniversalMigrator.Tests.MicrosoftDataSqlClient;

public class DataReaderParserContextTests
{
	/// <summary>
	/// Columns are Id, Name, Created and Amount in that order, and rows are positional. Amount is
	/// text, so decimals and booleans come from parsing strings.
	/// </summary>
	static DataTable Table(params object[][] Rows)
	{
		var Table = new DataTable();
		Table.Columns.Add("Id", typeof(long));
		Table.Columns.Add("Name", typeof(string));
		Table.Columns.Add("Created", typeof(DateTime));
		Table.Columns.Add("Amount", typeof(string));
		foreach (var Row in Rows)
		{
			Table.Rows.Add(Row);
		}
		return Table;
	}

	[Fact]
	public void Rows_AreReadByNameOrOrdinal_AsTypedValues()
	{
		using var Reader = Table(
			[1L, " Ann ", new DateTime(2020, 1, 2), "12.50"],
			[2L, "Bob", new DateTime(2021, 3, 4), "7"]).CreateDataReader();
		// The context is made once before the first Read and then serves whichever row Read has
		// moved to.
		var Context = DataReaderParserContext.Create(Reader);

		var Rows = new List<(long, string?, DateOnly, decimal)>();
		while (Reader.Read())
		{
			// "id" in lowercase still finds Id. Ordinal 1 is Name, trimmed from " Ann " to "Ann".
			// Created narrows from DateTime to DateOnly, and "12.50" parses to 12.50m.
			Rows.Add((Context.TryParseLong("id"), Context.TryParseString(1, Trim: true), Context.TryParseDateOnly("Created"), Context.TryParseDecimal("Amount")));
		}

		Assert.Equal<string>(["Id", "Name", "Created", "Amount"], Context.ColumnPositions);
		Assert.Equal([(1L, "Ann", new DateOnly(2020, 1, 2), 12.50m), (2L, "Bob", new DateOnly(2021, 3, 4), 7m)], Rows);
	}

	[Fact]
	public void NullOrUnconvertibleValues_GiveTheDefault()
	{
		using var Reader = Table([DBNull.Value, DBNull.Value, DBNull.Value, "n/a"]).CreateDataReader();
		var Context = DataReaderParserContext.Create(Reader);
		Reader.Read();

		Assert.Equal(0, Context.TryParseLong("Id"));
		Assert.Null(Context.TryParseString("Name"));
		Assert.Equal(default, Context.TryParseDateTime("Created"));
		Assert.Equal(0m, Context.TryParseDecimal("Amount"));
		// "n/a" is neither a number nor a boolean, so both parses fall back to their defaults.
		Assert.False(Context.TryParseBool("Amount"));
	}

	[Fact]
	public void MissingColumn_Throws()
	{
		using var Reader = Table([1L, "Ann", DateTime.Today, "1"]).CreateDataReader();
		var Context = DataReaderParserContext.Create(Reader);
		Reader.Read();

		// Unlike a bad value, an unknown column name is not defaulted; it raises
		// IndexOutOfRangeException.
		Assert.Throws<IndexOutOfRangeException>(() => Context.TryParseString("Missing"));
	}
}
