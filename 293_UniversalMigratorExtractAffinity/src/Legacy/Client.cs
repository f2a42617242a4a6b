/*
 * Reads client rows from a legacy database into immutable records keyed by a long Id. ListAsync
 * passes the stored clients command and the static Parser to LegacyParser.ListAsync and returns
 * that async stream unchanged. Parser receives a DataReaderParserContext and maps columns to the
 * Custom_Client_* properties. It parses the id as a long and the introduction date as a nullable
 * DateTime.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record Client : LegacyRecord<long>
{
	public required string Custom_Client_Name_Contact { get; init; }
	public required string Custom_Client_PartnerReferenceCode { get; init; }
	public required string Custom_Client_IntroducerReferenceCode { get; init; }
	public required string Custom_Client_Code { get; init; }
	public required string Custom_Client_BusinessSource { get; init; }
	public required string Custom_Client_ReferredBy { get; init; }
	/// <summary>
	/// This is nullable, so a client can have no introduction date; TryParseDateTime fills it.
	/// </summary>
	public required DateTime? Custom_Client_Introduced { get; init; }
	/// <summary>
	/// The debugger display appends Custom_Client_Code rather than the name or contact field.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Custom_Client_Code);
	private static Client Parser(DataReaderParserContext Context) => new ()
	{
		Id = Context.TryParseLong(DesStrings.ClientIdColumn)
		,
		Custom_Client_Name_Contact = Context.TryParseString(DesStrings.ClientNameColumn, true)
		,
		Custom_Client_PartnerReferenceCode = Context.TryParseString(DesStrings.ClientPartnerReferenceCodeColumn, true)
		,
		Custom_Client_IntroducerReferenceCode = Context.TryParseString(DesStrings.ClientIntroducerReferenceCodeColumn, true)
		,
		Custom_Client_Code = Context.TryParseString(DesStrings.BillingPlanOptionsServiceIdColumn, true)
		,
		Custom_Client_BusinessSource = Context.TryParseString(DesStrings.ClientBusinessSourceColumn, true)
		,
		Custom_Client_ReferredBy = Context.TryParseString(DesStrings.ClientReferredByColumn, true)
		,
		Custom_Client_Introduced = Context.TryParseDateTime(DesStrings.ClientDateIntroducedColumn)
		,
	};
	/// <summary>
	/// The token defaults to none, so callers may leave out cancellation.
	/// </summary>
	public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var command = DesCommands.GetClientsCommand;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
	}
}
