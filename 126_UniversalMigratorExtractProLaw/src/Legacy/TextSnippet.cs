/*
 * Loads text snippets from the TextSnippet table as records keyed by TextSnippetId. Each record
 * pairs an Abbreviation with its Expansion and is tagged with a UserId. Parser maps the columns,
 * ListAsync hands Parser to LegacyParser with an unordered query, and the debugger display shows
 * the abbreviation and expansion as a mapping.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal record TextSnippet : LegacyRecord<string>
{
	public required string UserId { get; init; }

	public required string Abbreviation { get; init; }

	public required string Expansion { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.AddMapping(Abbreviation, Expansion);

	/// <summary>
	/// Column names match property names except for Id, which comes from the TextSnippetId column.
	/// </summary>
	private static TextSnippet Parser(DataReaderParserContext Context)
		=> new()
		{
			Id			= Context.TryParseString("TextSnippetId")!,
			UserId		= Context.TryParseString("UserId")!,
			Abbreviation = Context.TryParseString("Abbreviation")!,
			Expansion	= Context.TryParseString("Expansion")!,
		};

	public static IAsyncEnumerable<TextSnippet> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<TextSnippet>(
			ConnectionString:	ConnectionString,
			ConnectionType:		ConnectionType,
			Parser:				Parser,
			Query:			"Select * From [TextSnippet]",
			Token:				Token
		);

	public override string ToString()
	{
		const string RECORD_NAME = $"{nameof(UniversalMigrator)}.{nameof(Extract)}.{nameof(ProLaw)}.{nameof(Legacy)}.{nameof(TextSnippet)}";

		StringBuilder builder = new();
		builder.Append(RECORD_NAME);
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Members are written in declaration order: UserId, Abbreviation, then Expansion. The comma
	/// before UserId is written only when the base has printed something.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(UserId));
		builder.Append(" = ");
		builder.Append(UserId);

		builder.Append(", ");
		builder.Append(nameof(Abbreviation));
		builder.Append(" = ");
		builder.Append(Abbreviation);

		builder.Append(", ");
		builder.Append(nameof(Expansion));
		builder.Append(" = ");
		builder.Append(Expansion);

		return true;
	}
}
