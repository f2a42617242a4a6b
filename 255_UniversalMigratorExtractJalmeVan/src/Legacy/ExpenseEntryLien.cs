/*
 * Loads the rows of the ExpenseEntryLien table as immutable ExpenseEntryLien records. ListAsync
 * builds the SELECT statement and hands it, together with Parser as the row mapper, to
 * LegacyParser.ListAsync. The resulting stream is then passed through WhereIdIsNotDefaultAsync.
 * Parser and the query share the column names, so the two must change together.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal record ExpenseEntryLien : LegacyBase<long>
{
	#region Public and private properties
	/// <summary>
	/// INT
	/// </summary>
	public required long? Contact_Id { get; init; }
	/// <summary>
	/// VARCHAR(25)
	/// </summary>
	public required string Matter_Id { get; init; }
	/// <summary>
	/// TEXT
	/// </summary>
	public required string Description { get; init; }
	/// <summary>
	/// DATE
	/// </summary>
	public required DateOnly? Date { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? Amount { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? AmountMedical { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? AmountReduced { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? AmountUpdated { get; init; }
	/// <summary>
	/// DECIMAL
	/// </summary>
	public required decimal? Wages { get; init; }
	/// <summary>
	/// DATE
	/// </summary>
	public required DateOnly? Updated_At { get; init; }
	#endregion
	#region Object method overrides
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds Description as data and Amount as a postfix expression on top of the base debugger
		// display.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.AddExpression(Amount);
	}
	/// <summary>
	/// Each value is looked up by the name the query gives its column, so the Id comes from
	/// ExpenseEntryLienID. Raw_Content keeps every value of the row alongside the typed fields.
	/// </summary>
	private static ExpenseEntryLien Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong("ExpenseEntryLienID"),
			Contact_Id = Context.TryParseLong("Contact_Id"),
			Matter_Id = Context.TryParseString("Matter_Id", optimizeForStorage: true),
			Description = Context.TryParseString("Description", optimizeForStorage: true),
			Date = Context.TryParseCustomDate("Date").OldIsNull(default(DateOnly?)),
			Amount = Context.TryParseDecimal("Amount").DefaultIsNull(0m),
			AmountMedical = Context.TryParseDecimal("AmountMedical").DefaultIsNull(0m),
			AmountReduced = Context.TryParseDecimal("AmountReduced").DefaultIsNull(0m),
			AmountUpdated = Context.TryParseDecimal("AmountUpdated").DefaultIsNull(0m),
			Wages = Context.TryParseDecimal("Wages").DefaultIsNull(0m),
			Updated_At = Context.TryParseCustomDate("Updated_At").OldIsNull(default(DateOnly?)),
			Raw_Content = Context.TryParseAllValues()
		};
	}
	public static IAsyncEnumerable<ExpenseEntryLien> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// IFNULL makes the database return 0 in place of NULL for the five amount columns. The
		// aliases such as Date=Date and Updated_At=Updated_At fix the names Parser reads, so
		// renaming one here requires the same change in Parser.
		var sqlQuery = "SELECT ExpenseEntryLienID, Contact_Id, Matter_Id, Description, Date=Date, Amount=IFNULL(Amount, 0), AmountMedical=IFNULL(AmountMedical, 0), AmountReduced=IFNULL(AmountReduced, 0), AmountUpdated=IFNULL(AmountUpdated, 0), Wages=IFNULL(Wages, 0), Updated_At=Updated_At FROM ExpenseEntryLien;";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlQuery, Token).WhereIdIsNotDefaultAsync();
	}
	#endregion
}
