/*
 * Reads the rows of the Text_Messages table into immutable SmsCommunication records. ListAsync
 * hands its fixed query and the private Parser to LegacyParser.ListAsync, which builds each record
 * by calling Parser with a DataReaderParserContext. The result is an async sequence, and the
 * cancellation token is passed through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CA1716 // Supress conflict with VB keywords

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record SmsCommunication : CreatedRecord
{
	public required string MatterId { get; init; }
	public required string DocumentId { get; init; }
	public required string LinkId { get; init; }
	public required DateTime Date { get; init; }
	public required bool Outbound { get; init; }
	public required string Phone { get; init; }
	public required string Description { get; init; }
	public required ImmutableArray<string> Files { get; init; }

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
		// The debugger display adds the Description text to the base output and appends a postfix
		// flag named Outbound.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.AddFlag(Outbound, nameof(Outbound));
	}

	private static SmsCommunication Parser(DataReaderParserContext Context)
	{
		// DocumentId and Files both come from the same file column. DocumentId keeps the raw text,
		// while Files splits it with SplitSemicolon, drops empty pieces and keeps only the first
		// of any names that differ just in case. Date merges the Sent_Date and Sent_Time columns
		// into one value.
		return new SmsCommunication
		{
			Id = Context.TryParseId(PrevailCommon.Id),
			MatterId = Context.TryParseString("Matter_ID", true),
			LinkId = Context.TryParseString("Link_ID", true),
			DocumentId = Context.TryParseString(PrevailCommon.File, true),
			Date = Context.TryParseDateTime("Sent_Date", "Sent_Time"),
			Outbound = Context.TryParseBool("Outbound"),
			Phone = Context.TryParseString("Phone_Number", true),
			Description = Context.TryParseString("Comment_Text", true),
			Files = Context.TryParseString(PrevailCommon.File, true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct(StringComparer.InvariantCultureIgnoreCase).ToImmutableArray(),
			Created_At = Context.TryParseCreatedAt(),
			Created_By = Context.TryParseCreatedBy()
		};
	}

	public static IAsyncEnumerable<SmsCommunication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string Query = "select * from Text_Messages";
		return LegacyParser.ListAsync<SmsCommunication>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}
