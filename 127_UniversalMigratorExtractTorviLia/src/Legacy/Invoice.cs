using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One invoice of a matter. Its lines (<see cref="InvoiceDetail"/>) carry the amounts; the invoice
/// agent finds them by the matter and invoice number.
/// </summary>
internal record Invoice : LegacyRecord<((string, string, string) MatterId, long Invoice_Id)>
{
	public required (string ClientId, string MatterId, string Matter_Id) MatterId { get; init; }
	public required long Invoice_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Invoice_Id}");

	private static Invoice Parser(DataReaderParserContext Context)
	{
		var MatterId = Context.ParseMatterId(C.ClientId, C.MatterId, C.Matter_Id);
		var InvoiceId = Context.TryParseLong(C.Invoice_Id);

		return new()
		{
			Id = (MatterId, InvoiceId),
			MatterId = MatterId,
			Invoice_Id = InvoiceId,
		};
	}

	public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.Invoice_ListAsync, Token);
}
