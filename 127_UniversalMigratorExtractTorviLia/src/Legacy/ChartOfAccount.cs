using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One account of the general ledger's chart, keyed by account number, sub-account and its
/// reference.
/// </summary>
internal record ChartOfAccount : LegacyRecord<(long Account_Number, long Account_Sub, string ReferenceCode)>
{
	public required ChartOfAccountKind ChartOfAccountKind { get; init; }
	public required string? Subject { get; init; }
	public required string? Description { get; init; }
	public required bool IsActive { get; init; }
	public required string? Updated_ByUsername { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// The kind is stored as its number; an account is active while its inactive column is blank.
	/// </summary>
	private static ChartOfAccount Parser(DataReaderParserContext Context)
	{
		var Kind = (ChartOfAccountKind)Context.TryParseLong(C.Account_Kind);

		return new()
		{
			Id = (Context.TryParseLong(C.Account_Number), Context.TryParseLong(C.Account_Sub), Context.TryParseString(C.ReferenceCode, TrimResult: true) ?? ""),
			ChartOfAccountKind = Enum.IsDefined(Kind) ? Kind : ChartOfAccountKind.Unknwon,
			Subject = Context.TryParseString(C.Subject, TrimResult: true),
			Description = Context.TryParseString(C.Description, TrimResult: true),
			IsActive = Context.TryParseString(C.Inactive, TrimResult: true).IsBlank(),
			Updated_ByUsername = Context.TryParseString(C.Updated_By, TrimResult: true),
		};
	}

	public static IAsyncEnumerable<ChartOfAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.ChartOfAccount_ListAsync, Token);
}
