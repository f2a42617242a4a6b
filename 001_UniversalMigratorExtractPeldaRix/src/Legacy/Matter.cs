/*
 * Reads the legacy [tblDocketid] table into Matter records, one per row, streamed through
 * LegacyParser.ListAsync with Parser as the row mapper. The table's key column is Matter_Id, which
 * is why Columns.Id holds that name rather than ID. Other legacy records refer to this key, for
 * example LiensLopsObject.Matter_Id and both ids of MatterCategory. Unlike the lien query, this
 * SELECT has no ORDER BY, so row order is left to the database.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record Matter : AuditRecord<Int64>
{
	#region Columns

	private static class Columns
	{
		public const String Id = "Matter_Id";
		public const String Case_Number = "Case_Number";
		public const String PracticeAreaId = "PracticeAreaId";
		public const String Date_Received = "Date_Received";
		public const String Comments = "Comments";
		public const String Style = "Style";
		public const String StatusOpen = "StatusOpen";
		/// <summary>
		/// This is not a column and is not selected. It is the text that the StatusOpen column is
		/// compared with to set Status_Open.
		/// </summary>
		public const String StatusOpenValue = "StatusOpenValue";
		public const String Attorney1Id = "Attorney1Id";
		public const String Attorney2Id = "Attorney2Id";
		public const String Attorney3Id = "Attorney3Id";
		public const String OfficeId = "OfficeId";
		public const String DepartmentId = "DepartmentId";
		public const String Created_By = "Created_By";
		public const String Updated_By = "Updated_By";
		public const String Created_At = "Created_At";
		public const String Updated_At = "Updated_At";
	}

	#endregion

	#region Properties

	public required String? Case_Number { get; init; }
	public required String? PracticeAreaId { get; init; }
	public required DateTime? Date_Received { get; init; }
	public required String? Comments { get; init; }
	public required String? Style { get; init; }
	/// <summary>
	/// Non-nullable: any StatusOpen text that does not equal StatusOpenValue gives false.
	/// </summary>
	public required Boolean Status_Open { get; init; }
	public required Int64? Attorney1Id { get; init; }
	public required Int64? Attorney2Id { get; init; }
	public required Int64? Attorney3Id { get; init; }
	public required Int64? OfficeId { get; init; }
	public required Int64? DepartmentId { get; init; }

	#endregion

	#region Functions

	private static Matter Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(Columns.Id),
			Case_Number = Context.TryParseString(Columns.Case_Number, true),
			PracticeAreaId = Context.TryParseString(Columns.PracticeAreaId, true),
			Date_Received = Context.TryParseDateTime(Columns.Date_Received).OldIsNull(),
			Comments = Context.TryParseString(Columns.Comments, true),
			Style = Context.TryParseString(Columns.Style, true),
			Status_Open = Context.TryParseText(Columns.StatusOpen, true).AsText().Equals([Columns.StatusOpenValue]),
			Attorney1Id = Context.TryParseLong(Columns.Attorney1Id).ZeroIsNull(),
			Attorney2Id = Context.TryParseLong(Columns.Attorney2Id).ZeroIsNull(),
			Attorney3Id = Context.TryParseLong(Columns.Attorney3Id).ZeroIsNull(),
			OfficeId = Context.TryParseLong(Columns.OfficeId).ZeroIsNull(),
			DepartmentId = Context.TryParseLong(Columns.DepartmentId).ZeroIsNull(),
			Created_By_UserId = Context.Created_By(Columns.Created_By),
			Updated_By_UserId = Context.Updated_By(Columns.Updated_By),
			Created_At_Local = Context.Created_At(Columns.Created_At),
			Updated_At_Local = Context.Updated_At(Columns.Updated_At)
		};

	public static IAsyncEnumerable<Matter> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = $"SELECT {Columns.Id}, {Columns.Case_Number}, {Columns.PracticeAreaId}, {Columns.Date_Received}, {Columns.Comments}, {Columns.Style}, {Columns.StatusOpen}, {Columns.Attorney1Id}, {Columns.Attorney2Id}, {Columns.Attorney3Id}, {Columns.OfficeId}, {Columns.DepartmentId}, {Columns.Created_By}, {Columns.Updated_By}, {Columns.Created_At}, {Columns.Updated_At} FROM [tblDocketid]";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	/// <summary>
	/// Adds Style to the data part of the debugger display, after whatever the base builder shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Style);

	#endregion
}
