using System.Collections.Immutable;
using C = UniversalMigrator.Extract.TorviLia.Legacy.TorviLiaQueries.Columns;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// One client, keyed by the two parts of its client id, with its numbers, its attorneys and every
/// column of its row kept by name for the custom fields that are assigned to clients.
/// </summary>
internal record ContactClient : LegacyRecord<(string ClientId, string MatterId)>
{
	public required string? Full_Name { get; init; }
	public required decimal? Phone { get; init; }
	public required decimal? Fax { get; init; }
	public required string? OriginatingAttorney_User_Id { get; init; }
	public required string? ResponsibleAttorney_User_Id { get; init; }
	public required string? BillingAttorney_User_Id { get; init; }
	public required string? ReportingAttorney_User_Id { get; init; }
	public required string? OtherAttorney_User_Id { get; init; }

	/// <summary>
	/// Every column of the row as text, by its name in any case.
	/// </summary>
	public required ImmutableDictionary<string, string?> Values { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Full_Name);

	private static ContactClient Parser(DataReaderParserContext Context)
	{
		var Values = ImmutableDictionary.CreateBuilder<string, string?>(StringComparer.InvariantCultureIgnoreCase);
		foreach (var Column in Context.ColumnNames)
		{
			Values[Column] = Context.TryParseString(Column, TrimResult: true);
		}

		return new()
		{
			Id = (Context.TryParseString(C.ClientId, TrimResult: true) ?? "", Context.TryParseString(C.MatterId, TrimResult: true) ?? ""),
			Full_Name = Context.TryParseString(C.Full_Name, TrimResult: true),
			Phone = Context.TryParseDecimal(C.Phone).DefaultIsNull(0m),
			Fax = Context.TryParseDecimal(C.Fax).DefaultIsNull(0m),
			OriginatingAttorney_User_Id = Context.GetUserId(C.OriginatingAttorney),
			ResponsibleAttorney_User_Id = Context.GetUserId(C.ResponsibleAttorney),
			BillingAttorney_User_Id = Context.GetUserId(C.BillingAttorney),
			ReportingAttorney_User_Id = Context.GetUserId(C.ReportingAttorney),
			OtherAttorney_User_Id = Context.GetUserId(C.OtherAttorney),
			Values = Values.ToImmutable(),
		};
	}

	public static IAsyncEnumerable<ContactClient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TorviLiaQueries.ContactClient_ListAsync, Token);
}
