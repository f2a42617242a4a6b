/*
 * Reads every row of LTDATA.RECORDS from a version 4 database into TimeActivity_V4 records, which
 * extend Activity_V4 with a rate, three durations, three totals and creation details. ListAsync
 * passes its SELECT text and the private Parser to LegacyParser.ListAsync, and Parser builds one
 * record per row. Client, matter, user and entering user are kept as the strings read from their
 * columns, not as ids. ToString and PrintMembers write the record as text after the base members.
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
/// The RECORDS table for version 4 of Dravonix.
/// </summary>
internal record TimeActivity_V4 : Activity_V4
{
	public required decimal Rate { get; init; }

	public required TimeSpan Work_Duration { get; init; }

	public required TimeSpan Edit_Duration { get; init; }

	public required TimeSpan Bill_Duration { get; init; }

	public required decimal Work_Total { get; init; }

	public required decimal Edit_Total { get; init; }

	public required decimal Bill_Total { get; init; }

	/// <summary>
	/// Parser rebuilds this value from four separate entry columns; no single column holds it.
	/// </summary>
	public required DateTime Created_At_Local { get; init; }

	/// <summary>
	/// Kept as the string read from ENTEREDBY, not turned into an id.
	/// </summary>
	public required string CreatedBy_UserDisplayNumber { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);

	private static TimeActivity_V4 Parser(DataReaderParserContext Context)
	{
		// The entry time is stored in pieces: a date plus separate hour, minute and second counts,
		// which are added in turn. For example, if enterddate holds midnight, hour 14, minutes 5
		// and seconds 30 give 14:05:30 that day. An hour of 25 rolls into the next day, because
		// AddHours carries over.
		DateTime EnteredDate = Context.TryParseDateTime("enterddate");
		EnteredDate = EnteredDate.AddHours((double) Context.TryParseLong("enteredhour"));
		EnteredDate = EnteredDate.AddMinutes((double) Context.TryParseLong("enteredminutes"));

		DateTime CreatedDate = EnteredDate.AddSeconds((double) Context.TryParseLong("enteredseconds"));

		// Date comes from the separate "date" column and can differ from Created_At_Local, which
		// holds the entry timestamp.
		TimeActivity_V4 TimeActivity = new()
		{
			Id = Context.TryParseLong("RECNUM"),
			ClientDisplayNumber = Context.TryParseString("CLIENT", true),
			MatterDisplayNumber = Context.TryParseString("PCLINK", true),
			Date = Context.TryParseDateTime("date"),
			Description = Context.Desc(1, 20, "DESC"),
			UserDisplayNumber = Context.TryParseString("USERID", true),
			Rate = Context.TryParseDecimal("rate"),
			Work_Duration = Context.Duration("duration"),
			Edit_Duration = Context.Duration("edittime"),
			Bill_Duration = Context.Duration("breaktime"),
			Work_Total = Context.TryParseDecimal("total"),
			Edit_Total = Context.TryParseDecimal("editchg"),
			Bill_Total = Context.TryParseDecimal("billtot"),
			InvoiceId = Context.TryParseLong("TBNUM").ZeroIsNull(),
			OffInvoice = Context.TryParseBoolYN("OFFINVOICE"),
			Created_At_Local = CreatedDate,
			CreatedBy_UserDisplayNumber = Context.TryParseString("ENTEREDBY", true)
		};

		return TimeActivity;
	}

	/// <summary>
	/// Parser reads columns by name, so each column it asks for must stay in this list. The query
	/// takes the whole table with no filter or ordering.
	/// </summary>
	public static IAsyncEnumerable<TimeActivity_V4> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SelectSql = /* lang=sql */
			"""
			SELECT RECNUM,CLIENT,PCLINK,date,DESC,USERID,rate,duration,edittime,breaktime,total,editchg,billtot,TBNUM,OFFINVOICE,enteredby,enterddate,enteredhour,enteredminutes,enteredseconds
			FROM LTDATA.RECORDS
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectSql, Token);
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("TimeActivity_V4");
		builder.Append(" {");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes the nine own properties as "Name = value" pairs after the base members, with numbers
	/// and dates in the current culture's format. The last value is appended as an object, so a
	/// null CreatedBy_UserDisplayNumber leaves nothing after " = ".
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
		builder.Append(nameof(CreatedBy_UserDisplayNumber));
		builder.Append(" = ");
		builder.Append((object) CreatedBy_UserDisplayNumber);
		return true;
	}
}
