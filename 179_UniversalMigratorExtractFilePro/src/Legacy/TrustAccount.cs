/*
 * Reads trust account transactions from a legacy query and maps each row to a TrustAccount record
 * keyed by a long id. Each record carries bank, matter, reference, description, amount and
 * optional dates. ListAsync passes the query and Parser to LegacyParser.ListAsync, which returns
 * the records asynchronously.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record TrustAccount : LegacyRecord<long>
{
	public required string GlBankId { get; init; }
	public required string MatterId { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required decimal Amount { get; init; }
	public required DateOnly? Date { get; init; }
	public required DateTime? Created_At { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
	}
	private static TrustAccount Parser(DataReaderParserContext Context)
	{
		// Both date values are nullable and pass through OldIsNull before they are assigned, so
		// any value that helper maps to null is stored as a missing date.
		return new()
		{
			Id = Context.TryParseLong(LC.bg.an()),
			GlBankId = Context.TryParseString(LC.bg.mm(), true),
			MatterId = Context.TryParseString(LC.bg.pr(), true),
			ReferenceCode = Context.TryParseString(LC.bg.avk(), true),
			Description = Context.TryParseString(LC.bg.anz(), true),
			Date = Context.TryParseDateOnly(LC.bg.awu()).OldIsNull(),
			Created_At = Context.TryParseDateTime(LC.bg.ng()).OldIsNull(),
			Amount = Context.TryParseDecimal(LC.bg.awv()),
		};
	}
	public static IAsyncEnumerable<TrustAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string Query = LC.bg.awr();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
