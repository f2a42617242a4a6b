/*
 * Reads matters from the legacy database as immutable Matter records keyed by a string code.
 * ListAsync passes the static Parser and the Queries.ListMatters command to
 * LegacyParser.ListAsync, which returns the records as an async stream. Parser maps columns to the
 * client, staff, practice area and matter type ids, the three display numbers, and the open and
 * close data. The debugger display and ToString build on the record's generated members, adding
 * the description, the closed state and the display number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

internal record Matter : LegacyRecord<string>
{
	public required bool IsClosed { get; init; }
	public required DateTime Opened_At { get; init; }
	public required DateTime? Closed_At { get; init; }

	public required string ClientId { get; init; }
	public required string DisplayNumber { get; init; }
	public required string DisplayNumber_Old { get; init; }
	public required string DisplayNumber_Other { get; init; }
	public required string Description { get; init; }
	public required string Comment { get; init; }
	public required string Location { get; init; }

	public required string FECodeUserId { get; init; }
	public required string PartnerUserId { get; init; }
	public required string SecretaryUserId { get; init; }
	public required string PracticeAreaId { get; init; }
	public required string MatterTypeId { get; init; }


	/// <summary>
	/// Adds the description, and marks the matter as not enabled whenever IsClosed is true.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description)
			.Status.IsNotEnabled(IsClosed)
		;
	}

	private static Matter Parser(DataReaderParserContext Context)
	{
		// Id comes from Context.Code() rather than a named column, and Description goes through
		// its own Description helper. Closed_At is the only nullable date: filing_date is parsed
		// and then passed through OldIsNull, while Opened_At must hold a value.
		return new Matter()
		{
			Id = Context.Code(),
			ClientId = Context.TryParseString("client_ref"),

			PracticeAreaId = Context.TryParseString("dept_id"),
			MatterTypeId = Context.TryParseString("matter_type"),

			FECodeUserId = Context.TryParseString("checked_by"),
			PartnerUserId = Context.TryParseString("reviewed_by"),
			SecretaryUserId = Context.TryParseString("ar_ref"),

			DisplayNumber = Context.TryParseString("present_case_num"),
			DisplayNumber_Old = Context.TryParseString("old_case_num"),
			DisplayNumber_Other = Context.TryParseString("other_case_num"),

			Location = Context.TryParseString("file_directory"),
			Description = Context.Description("case_desc"),
			Comment = Context.TryParseString("mat_remarks"),

			IsClosed = Context.TryParseBoolYN("mat_state"),

			Opened_At = Context.TryParseDateTime("opening_date"),
			Closed_At = Context.TryParseDateTime("filing_date").OldIsNull(CutOff: null),
		};
	}

	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Command = Queries.ListMatters;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
	}

	public override string ToString()
	{
		var Builder = new StringBuilder();

		// Starts with DisplayNumber, the present_case_num value, instead of the type name. A null
		// DisplayNumber appends nothing, so the text would then begin with " {".
		Builder.Append(DisplayNumber);
		Builder.Append(" {");

		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');

		return Builder.ToString();
	}
}
