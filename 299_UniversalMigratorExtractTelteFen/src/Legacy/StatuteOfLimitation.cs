/*
 * Reads the SOLMaster table into StatuteOfLimitation records, one per row, each pairing a matter
 * id with a date plus the shared audit fields. ListAsync passes the query and the private Parser
 * to LegacyParser.ListAsync, and ToString builds its text from PrintMembers.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record StatuteOfLimitation : LegacyBase
{
	public required long? MatterId { get; init; }

	public required DateOnly? SOLDate { get; init; }

	/// <summary>
	/// The date is the main display data, and MatterId is appended as a named postfix expression.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data
			.Add(SOLDate)
			.Postfix.AddExpression(
				MatterId,
				nameof(MatterId));

	private static StatuteOfLimitation Parser(DataReaderParserContext Context)
	{
		var Result = new StatuteOfLimitation
		{
			Id = Context.TryParseLong("id"),
			MatterId = Context.TryParseLong("matterId"),
			SOLDate = Context.TryParseDateOnly("SOLDate")
				.OldIsNull(),
			Created_ById = Context.TryParseLong("createId"),
			Created_At = Context.TryParseDateTime("createDate")
				.OldIsNull(),
			Updated_ById = Context.TryParseLong("updateId"),
			Updated_At = Context.TryParseDateTime("updateDate")
				.OldIsNull()
		};

		return Result;
	}

	public static IAsyncEnumerable<StatuteOfLimitation> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The source table is named SOLMaster, not after the record, and rows come back in
		// ascending id order.
		const String SqlCommand = "SELECT * FROM [dbo].[SOLMaster] WITH (NOLOCK) ORDER BY [id];";
		return LegacyParser.ListAsync(
			ConnectionString,
			ConnectionType,
			Parser,
			SqlCommand,
			Token);
	}

	public override String ToString()
	{
		var builder = new StringBuilder();
		builder.Append("StatuteOfLimitation");
		builder.Append(" {");
		// PrintMembers here always returns true, so a space always comes before the closing brace.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("MatterId = ");
		builder.Append(MatterId.ToString());
		builder.Append(", SOLDate = ");
		// A null SOLDate prints as nothing, giving "SOLDate = " at the end.
		builder.Append(SOLDate.ToString());
		return true;
	}
}
