/*
 * Reads custom-field definitions from the CUSTFLDSTRUCTURE table of a given schema and turns each
 * row into a ColumnConfiguration. ListAsync builds the query and hands the private Parser to
 * LegacyParser.ListAsync as the row mapper. For each row, Parser turns the COLTYPE code into an
 * enum value through ColumnConfigurationTypes.Parse and copies the other columns as strings.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.Abacus.Legacy;

/// <see href="https://www.software-help.net/abacus-legal-complete-managerpc4-help/FieldTables.htm"/>
/// <see href="https://www.software-help.net/abacus-legal-complete-managerpc4-help/FunctionKeys.htm"/>
/// <see href="https://www.software-help.net/abacus-legal-complete-managerpc4-help/Function_E.htm"/>
internal record ColumnConfiguration : LegacyRecord<long>
{
	public required string Table { get; init; }

	public required string ColumnName { get; init; }

	public required ColumnConfigurationType Type { get; init; }

	public required string? LawCodePicklist { get; init; }

	public required string? Subject { get; init; }

	public required string? Description { get; init; }

	/// <summary>
	/// For details, see:
	/// <see href="http://www.software-help.net/abacus-legal-complete-managerpc4-help/FieldTables.htm"/>.
	/// </summary>
	public required string? Validator { get; init; }

	/// <summary>
	/// The debugger text shows the column type and picklist, the table and column name joined as a
	/// namespace pair, and the description as a trailing postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
		Type.Add(Type).Type.Add(LawCodePicklist).Data.AddNamespace([Table, ColumnName]).Postfix.Add(Description);

	/// <summary>
	/// The type code is read first so that an unrecognised or null COLTYPE becomes Unknown instead
	/// of failing the row. The null-forgiving operators on STDFILE and FIELDNAME assume those
	/// columns are filled, while the remaining string columns may stay null.
	/// </summary>
	private static ColumnConfiguration Parser(DataReaderParserContext Context)
	{
		ColumnConfigurationType Type = ColumnConfigurationTypes.Parse(Context.TryParseString("COLTYPE"));

		return new ColumnConfiguration
		{
			Id = Context.PrimaryKey("CCCODE"),
			Type = Type,
			Table = Context.TryParseString("STDFILE")!,
			ColumnName = Context.TryParseString("FIELDNAME")!,
			LawCodePicklist = Context.TryParseString("PICKLIST"),
			Subject = Context.TryParseString("SPELLING"),
			Description = Context.TryParseString("DESCRIPTIO"),
			Validator = Context.TryParseString("CUSTOMVAL")
		};
	}

	public static IAsyncEnumerable<ColumnConfiguration> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
	{
		// Sorting by STDFILE and then FIELDNAME makes every field of one table arrive together, in
		// field-name order.
		string CommandText = $"select * from {Schema}.CUSTFLDSTRUCTURE order by STDFILE, FIELDNAME";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
