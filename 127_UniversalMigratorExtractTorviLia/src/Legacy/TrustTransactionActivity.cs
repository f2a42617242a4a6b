using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The following columns are of interest here, but please keep in mind that entries can exist in the table that do not have corresponding
/// entries in t8trnsac, the primary table for the Bank and Trust account transaction screen. It is possible for withdrawals to be charged to a
/// matter, without a transaction record being created.
/// </summary>
internal record TrustTransactionActivity : LegacyRecord<(long Matter_Id, long Transaction_Id, string RunningTotal)>
{
	/// <summary>
	///  #SUBMTTR#, #SUBEPARTY#, #SUBMAT# and the comma-delimited restultant key). Because this field is not guaranteed to match up with a record in t8trnsac, 
	///  we will need to lookup any of the details of the transaction (who payer/payee is, what the type is, etc) using the matter code.
	/// </summary>
	public required MatterId MatterId { get; init; }

	/// <summary>The record link to transaction in the t8trnsac.</summary>
	public required long? Transaction_Id { get; init; }

	/// <summary>The date of the transaction.</summary>
	public required DateOnly? Date { get; init; }

	/// <summary>The reference for the transaction.</summary>
	public required string ReferenceCode { get; init; }

	/// <summary>The precise description of the transaction.</summary>
	public required string Description { get; init; }

	/// <summary>The amount of the transaction and whether it is a withdrawal (Negative value) or a deposit (Positive value). This money is the actual trust money.</summary>
	public required decimal? Amount { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
		           .Data.Add(ReferenceCode, Description, $"{Amount}")
		           ;
	}

	/// <summary>
	/// The key combines #CASEIDT2#, #OTHERFIRMTYPE# and the TrTeCellsValue string. The transaction
	/// id is not part of the key, because activity rows may have no linked transaction.
	/// </summary>
	private static TrustTransactionActivity Parser(DataReaderParserContext Context)
	{
		long CaseIdOtherFirmIdTransProc_Id = Context.TryParseLong("#CASEIDT2#");
		long JurisdictionType = Context.TryParseLong("#OTHERFIRMTYPE#");
		// A null TrTeCellsValue becomes an empty string before it goes into the key, so rows
		// lacking it still produce a non-null tuple.
		string RunningTotals = Context.TryParseString("TrTeCellsValue", Required: true) ?? "";
		// MatterId is built from the three columns #SUBMTTR#, #SUBEPARTY# and #SUBMAT#. Matter
		// details are looked up through this id rather than through the transaction link.
		TrustTransactionActivity Result = new()
		{
			Id = (CaseIdOtherFirmIdTransProc_Id, JurisdictionType, RunningTotals),
			MatterId = Context.ParseMatterId("#SUBMTTR#", "#SUBEPARTY#", "#SUBMAT#"),
			Transaction_Id = Context.TryParseLong("#TRANSACTIONID#").ZeroIsNull(),
			Date = Context.ParseDateInt("#TRANSACTIONDATE#"),
			ReferenceCode = Context.TryParseString("#FILENOTEINTAKEFILEREF#", Required: true) ?? "",
			Description = Context.TryParseString("#FILENOTEENTRYDESC#", Required: true) ?? "",
			Amount = Context.TryParseDecimal("#TRANSACTIONTOTAL#"),
		};
		return Result;
	}

	/// <summary>
	/// The table name contains parentheses, so it must stay bracket-quoted. Closing brackets in the
	/// schema name are doubled for the same quoting reason.
	/// </summary>
	public static IAsyncEnumerable<TrustTransactionActivity> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		string Schema, CancellationToken Token = default)
		=> LegacyParser.ListAsync<TrustTransactionActivity>(ConnectionString, ConnectionType, Parser,
			$"SELECT [#CASEIDT2#], [#OTHERFIRMTYPE#], [#SUBMTTR#], [#SUBEPARTY#], [#SUBMAT#], [#TRANSACTIONID#], [#TRANSACTIONDATE#], [#FILENOTEINTAKEFILEREF#], [#FILENOTEENTRYDESC#], [#TRANSACTIONTOTAL#], [TrTeCellsValue] FROM [{Schema.Replace("]", "]]")}].[Trust_Account_(by_Transaction)]",
			Token: Token);
}
