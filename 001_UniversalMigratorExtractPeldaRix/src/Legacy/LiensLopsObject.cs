/*
 * Reads every row of the legacy [tblDocketid_Other] table as LiensLopsObject records, in ascending
 * ID order. ListAsync builds the SELECT from the Columns constants and hands it to
 * LegacyParser.ListAsync, which streams the results asynchronously. Parser is passed along as the
 * per-row callback. Parser reads each field by the same constants, so renaming a column in Columns
 * changes both the query and the lookup. Matter_Id links each record to a Matter row.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record LiensLopsObject() : AuditRecord<Int64>
{
	#region Columns

	/// <summary>
	/// Holds the legacy column names, each used both in the SELECT list and as the lookup key in
	/// Parser. A new column has to be added to both places to be read.
	/// </summary>
	private static class Columns
	{
		public const String Id = "ID";
		public const String Matter_Id = "Matter_Id";
		public const String Date_Issued = "Date_Issued";
		public const String Amount = "Amount";
		public const String Company_Id = "Company_Id";
		public const String Legal_Entity_Id = "Legal_Entity_Id";
		public const String LienLopType = "LienLopType";
		public const String Comments = "Comments";
		public const String Description = "Description";
		public const String Created_By = "Created_By";
		public const String Updated_By = "Updated_By";
		public const String Created_At = "Created_At";
		public const String Updated_At = "Updated_At";
	}

	#endregion

	#region Properties

	public required Int64? Matter_Id { get; init; }
	public required DateTime? Date_Issued { get; init; }
	public required Decimal? Amount { get; init; }
	public required Int64? Legal_Entity_Id { get; init; }
	public required Int64? Company_Id { get; init; }
	/// <summary>
	/// Unlike the other values this one is not nullable: LienLopTypes.Parse turns the raw column
	/// text into the enum value.
	/// </summary>
	public required LienLopType LienLopType { get; init; }
	public required String? Comments { get; init; }
	public required String? Description { get; init; }

	#endregion

	#region Functions

	/// <summary>
	/// Appends Matter_Id after the base display, labelled as pointing to Matter.Id, so the foreign
	/// key is visible while debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(Matter_Id, $"→ {nameof(Matter)}.Id");

	public static IAsyncEnumerable<LiensLopsObject> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// ORDER BY [ID] ASC makes the stream yield records in ascending key order.
		var sql = $"SELECT {Columns.Id}, {Columns.Matter_Id}, {Columns.Date_Issued}, {Columns.Amount}, {Columns.Company_Id}, {Columns.Legal_Entity_Id}, {Columns.LienLopType}, {Columns.Comments}, {Columns.Description}, {Columns.Created_By}, {Columns.Updated_By}, {Columns.Created_At}, {Columns.Updated_At} FROM [tblDocketid_Other] ORDER BY [ID] ASC";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	private static LiensLopsObject Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(Columns.Id),
			Matter_Id = Context.TryParseLong(Columns.Matter_Id).DefaultIsNull(),
			Date_Issued = Context.TryParseDateTime(Columns.Date_Issued).OldIsNull(),
			Amount = Context.TryParseDecimal(Columns.Amount).DefaultIsNull(),
			Company_Id = Context.TryParseLong(Columns.Company_Id).DefaultIsNull(),
			Legal_Entity_Id = Context.TryParseLong(Columns.Legal_Entity_Id).DefaultIsNull(),
			LienLopType = LienLopTypes.Parse(Context.TryParseString(Columns.LienLopType, true)),
			Comments = Context.TryParseString(Columns.Comments, true),
			Description = Context.TryParseString(Columns.Description, true),
			Created_By_UserId = Context.Created_By(Columns.Created_By),
			Updated_By_UserId = Context.Updated_By(Columns.Updated_By),
			Created_At_Local = Context.Created_At(Columns.Created_At),
			Updated_At_Local = Context.Updated_At(Columns.Updated_At)
		};

	#endregion
}
