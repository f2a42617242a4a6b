/*
 * Reads rows of the MattActivityTemplates table into immutable ActivityTemplate records through
 * LegacyParser.ListAsync, with the private Parser mapping each row. The TimeCode column feeds two
 * properties: TCodeType keeps it as a number, and Type turns its text into an ActivityTagType.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

internal record ActivityTemplate : LegacyRecord<long>
{
	public required ActivityTagType Type { get; init; }

	public required long TCode { get; init; }

	public required long TCodeType { get; init; }

	public required string ReferenceCode { get; init; }

	public required long BillCode { get; init; }

	public required string Subject { get; init; }

	public required decimal Rate { get; init; }

	public required decimal Hours { get; init; }

	public required decimal Amount { get; init; }

	/// <summary>
	/// Shows the tag type and the subject, with the template id as a postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Subject)
			.Postfix.Add(ReferenceCode);
	}

	/// <summary>
	/// ActCode goes to TCode, TemplateID to ReferenceCode and Narrative to Subject. For Type, a
	/// TimeCode of "t" gives Time because Parse ignores case, and any text other than A, E or T
	/// gives Unknown.
	/// </summary>
	private static ActivityTemplate Parser(DataReaderParserContext Context)
	{
		return new ActivityTemplate
		{
			Id = Context.TryParseLong("ID"),
			TCode = Context.TryParseLong("ActCode"),
			TCodeType = Context.TryParseLong("TimeCode"),
			ReferenceCode = Context.TryParseString("TemplateID", true)!,
			Type = ActivityTagTypes.Parse(Context.TryParseString("TimeCode", true)),
			BillCode = Context.TryParseLong("BillCode"),
			Subject = Context.TryParseString("Narrative", true)!,
			Rate = Context.TryParseDecimal("Rate"),
			Hours = Context.TryParseDecimal("Hours"),
			Amount = Context.TryParseDecimal("Amount"),
		};
	}

	public static IAsyncEnumerable<ActivityTemplate> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		string sql = "SELECT * FROM MattActivityTemplates";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
