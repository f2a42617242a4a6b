/*
 * Maps rows of the Countries table into immutable Country records, including the audit fields from
 * AuditRecord. ListAsync passes a SELECT * query and the private Parser to the shared ListAsync
 * overload, which calls Parser with a DataReaderParserContext for each row. Parser reads every
 * field by fixed column ordinal, not by column name.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record Country : AuditRecord
{
	public required bool IsActive { get; init; }
	public required string Name { get; init; }
	public required string Name_Formal { get; init; }
	public required string Website_Domain { get; init; }
	public required string GovernedBy { get; init; }
	public required string Capital { get; init; }
	public required string Type1 { get; init; }
	public required string Type2 { get; init; }
	public required string Currency_Code { get; init; }
	public required string Currency_Name { get; init; }
	public required string Phone_Prefix { get; init; }
	public required string Iso_Code2 { get; init; }
	public required string Iso_Code3 { get; init; }
	public required string Iso_Number { get; init; }
	public required string Language { get; init; }
	public required string Notes { get; init; }

	/// <summary>
	/// Appends the country Name to the base debugger text, so a Country shows its name in the
	/// debugger.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
	}

	/// <summary>
	/// These ordinals must match the column order that SELECT * returns for Countries, so adding or
	/// reordering table columns shifts every value read. Ordinals 23 to 36 are read in column
	/// order, which differs from the order the properties are declared in. Columns between the
	/// ordinals used here, such as 12 to 22 and 37 to 40, are never read.
	/// </summary>
	static Country Parser(DataReaderParserContext Context)
	{
		return new Country
		{
			Id = Context.Id(3),
			Created_At = Context.Created_At(4),
			Updated_At = Context.Updated_At(6),
			Created_By = Context.Created_By(9),
			Updated_By = Context.Updated_By(10),
			IsActive = Context.IsActive(11),
			Name = Context.TryParseString(23, true),
			Name_Formal = Context.TryParseString(24, true),
			GovernedBy = Context.TryParseString(25, true),
			Language = Context.TryParseString(26, true),
			Type1 = Context.TryParseString(27, true),
			Type2 = Context.TryParseString(28, true),
			Currency_Code = Context.TryParseString(29, true),
			Currency_Name = Context.TryParseString(30, true),
			Iso_Code2 = Context.TryParseString(31, true),
			Iso_Code3 = Context.TryParseString(32, true),
			Iso_Number = Context.TryParseString(33, true),
			Phone_Prefix = Context.TryParseString(34, true),
			Website_Domain = Context.TryParseString(35, true),
			Capital = Context.TryParseString(36, true),
			Notes = Context.Notes(41),
		};
	}

	public static IAsyncEnumerable<Country> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// Because the query selects all columns, Parser's ordinals depend on the table's physical
		// column layout.
		var Command = "SELECT * FROM Countries";

		return ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
	}
}
