/*
 * Reads every row of LTDATA.RECORDS from a version 5 database into TimeActivity_V5 records built
 * on Activity_V5. Unlike TimeActivity_V4, Parser turns client, matter, user and entering user into
 * ids through the context's Oid helpers. It also reads durations as hours, adds phase and task
 * codes, and takes the entry time from a single date-and-time pair. ListAsync passes the SELECT
 * text and Parser to LegacyParser.ListAsync, and ToString with PrintMembers write the record as
 * text.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

/// <summary>
/// The RECORDS table for version 5 of Dravonix.
/// </summary>
internal record TimeActivity_V5 : Activity_V5
{
	public required decimal Rate { get; init; }

	public required TimeSpan Work_Duration { get; init; }

	public required TimeSpan Edit_Duration { get; init; }

	public required TimeSpan Bill_Duration { get; init; }

	public required decimal Work_Total { get; init; }

	public required decimal Edit_Total { get; init; }

	public required decimal Bill_Total { get; init; }

	public required DateTime Created_At_Local { get; init; }

	/// <summary>
	/// Nullable, so a record can have no entering user.
	/// </summary>
	public required long? Created_By_UserId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	private static TimeActivity_V5 Parser(DataReaderParserContext Context)
	{
		// One call joins the enterddate and entertime columns into the entry timestamp. Version 4
		// instead added separate hour, minute and second columns.
		DateTime CreatedDate = Context.TryParseDateTime("enterddate", "entertime");

		TimeActivity_V5 TimeActivity = new()
		{
			Id = Context.Oid("RECNUM"),
			ContactId = Context.ContactOid("CLIENT"),
			MatterId = Context.CaseOid("PCLINK"),
			UserId = Context.PersonOid("USERID"),
			Date = Context.TryParseDateTime("date"),
			Description = Context.Notes("DESC"),
			Rate = Context.TryParseDecimal("rate"),
			Work_Duration = Context.TryParseTimeSpan("duration", TimeSpanFormat.Hours),
			Edit_Duration = Context.TryParseTimeSpan("editime", TimeSpanFormat.Hours),
			Bill_Duration = Context.TryParseTimeSpan("breaktime", TimeSpanFormat.Hours),
			Work_Total = Context.TryParseDecimal("total"),
			Edit_Total = Context.TryParseDecimal("editchg"),
			Bill_Total = Context.TryParseDecimal("billtot"),
			Code_Phase = Context.TryParseString("phasecode", true),
			Code_Task = Context.TryParseString("taskcode", true),
			InvoiceId = Context.InvoiceNumber("TBNUM"),
			OffInvoice = Context.TryParseBoolYN("offinvoice"),
			Created_At_Local = CreatedDate,
			Created_By_UserId = Context.EnteredByOid("enteredby")
		};

		return TimeActivity;
	}

	/// <summary>
	/// Parser reads by column name, so each column it uses must stay in this list. Every table row
	/// is returned, with no filter or ordering.
	/// </summary>
	public static IAsyncEnumerable<TimeActivity_V5> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SelectSql = /* lang=sql */
			"""
			SELECT RECNUM,CLIENT,PCLINK,USERID,date,DESC,rate,duration,editime,breaktime,total,editchg,billtot,phasecode,taskcode,TBNUM,OFFINVOICE,enteredby,enterddate,entertime
			FROM LTDATA.RECORDS
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectSql, Token);
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("TimeActivity_V5");
		builder.Append(" {");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Uses the same "Name = value" layout as the other records, base members first. A null
	/// Created_By_UserId prints as nothing, because ToString on an empty long? returns an empty
	/// string.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Rate));
		builder.Append(" = ");
		builder.Append(Rate.ToString());
		builder.Append(", ");
		builder.Append(nameof(Work_Duration));
		builder.Append(" = ");
		builder.Append(Work_Duration.ToString());
		builder.Append(", ");
		builder.Append(nameof(Edit_Duration));
		builder.Append(" = ");
		builder.Append(Edit_Duration.ToString());
		builder.Append(", ");
		builder.Append(nameof(Bill_Duration));
		builder.Append(" = ");
		builder.Append(Bill_Duration.ToString());
		builder.Append(", ");
		builder.Append(nameof(Work_Total));
		builder.Append(" = ");
		builder.Append(Work_Total.ToString());
		builder.Append(", ");
		builder.Append(nameof(Edit_Total));
		builder.Append(" = ");
		builder.Append(Edit_Total.ToString());
		builder.Append(", ");
		builder.Append(nameof(Bill_Total));
		builder.Append(" = ");
		builder.Append(Bill_Total.ToString());
		builder.Append(", ");
		builder.Append(nameof(Created_At_Local));
		builder.Append(" = ");
		builder.Append(Created_At_Local.ToString());
		builder.Append(", ");
		builder.Append(nameof(Created_By_UserId));
		builder.Append(" = ");
		builder.Append(Created_By_UserId.ToString());
		return true;
	}
}
