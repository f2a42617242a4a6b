/*
 * Reads rows of LTDATA.RATECLASS_MEMBER into immutable RateClassMember records. ListAsync hands
 * its SELECT text and the private Parser to LegacyParser.ListAsync, which returns the rows as an
 * async sequence. Parser turns each row into one record by column name. ToString and PrintMembers
 * turn a record into text, with the base record's members first.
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
/// The RATECLASS_MEMBER table per-entity hourly rates.
/// </summary>
internal record RateClassMember : LegacyRecord<long>
{
	public required long RateClassId { get; init; }

	public required RateClassMemberType MemberType { get; init; }

	public required long MemberId { get; init; }

	public required decimal HourlyRate { get; init; }

	public required DateOnly Date_From { get; init; }

	/// <summary>
	/// Adds the member type as the Type entry and the hourly rate as the Data entry, after whatever
	/// the base builder already holds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(MemberType)
			.Data.Add(HourlyRate);

	private static RateClassMember Parser(DataReaderParserContext Context)
	{
		// MemberType is not read straight from a column: RateClassMemberTypes.Parse builds it from
		// the numeric MEMTYPE value.
		RateClassMemberType MemberType = RateClassMemberTypes.Parse(Context.TryParseLong("MEMTYPE"));

		return new RateClassMember
		{
			Id = Context.Oid("RATECLASSMEMBER"),
			RateClassId = Context.TryParseLong("RATECLASS"),
			MemberId = Context.TryParseLong("MEMBER"),
			MemberType = MemberType,
			HourlyRate = Context.TryParseDecimal("RATE"),
			Date_From = Context.TryParseDateOnly("DATEFROM")
		};
	}

	/// <summary>
	/// Parser reads columns by name, so every column it uses must stay in this list. The query has
	/// no filter or ordering.
	/// </summary>
	public static IAsyncEnumerable<RateClassMember> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SelectSql = /* lang=sql */
			"""
			SELECT RATECLASSMEMBER,RATECLASS,MEMTYPE,MEMBER,RATE,DATEFROM
			FROM LTDATA.RATECLASS_MEMBER
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectSql, Token);
	}

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("RateClassMember");
		builder.Append(" {");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes each own property as "Name = value", separated by ", ", after the base members.
	/// Returning true makes ToString add a space before the closing brace. Decimal and DateOnly
	/// values use the current culture's format.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(RateClassId));
		builder.Append(" = ");
		builder.Append(RateClassId.ToString());
		builder.Append(", ");
		builder.Append(nameof(MemberType));
		builder.Append(" = ");
		builder.Append(MemberType.ToString());
		builder.Append(", ");
		builder.Append(nameof(MemberId));
		builder.Append(" = ");
		builder.Append(MemberId.ToString());
		builder.Append(", ");
		builder.Append(nameof(HourlyRate));
		builder.Append(" = ");
		builder.Append(HourlyRate.ToString());
		builder.Append(", ");
		builder.Append(nameof(Date_From));
		builder.Append(" = ");
		builder.Append(Date_From.ToString());
		return true;
	}
}
