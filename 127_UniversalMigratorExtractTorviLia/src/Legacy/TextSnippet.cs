/*
 * Reads the Text_Snippet table of a given schema into TextSnippet records. ListAsync hands its
 * SELECT and Parser to LegacyParser.ListAsync, and Parser builds each record with a key of snippet
 * id, user name and code.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record TextSnippet : LegacyRecord<(long Snippet_Id, string User_Name, string Code)>
{
	public required string User_Name { get; init; }

	/// <summary>K_Textsnip_2		The code of the snippet. Can be blank.	30	No</summary>
	public required string Code { get; init; }

	/// <summary>The text of the snippet.</summary>
	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
		           .Data.Add(User_Name)
		           ;
	}

	private static TextSnippet Parser(DataReaderParserContext Context)
	{
		long SnippetId = Context.TryParseLong("Snippet_Id");
		string User = Context.TryParseString("User_Name", Required: true) ?? "";
		// Code is read as optional and any null becomes "", so a key can carry an empty code.
		string Code = Context.TryParseString("Code", Required: false) ?? "";
		// The Snippet column's text is stored as Description.
		TextSnippet Result = new()
		{
			Id = (SnippetId, User, Code),
			User_Name = User,
			Code = Code,
			Description = Context.TryParseString("Snippet", Required: true) ?? "",
		};
		return Result;
	}

	/// <summary>
	/// Brackets the schema name and doubles any "]" so it stays one identifier; "a]b" becomes
	/// [a]]b].
	/// </summary>
	public static IAsyncEnumerable<TextSnippet> ListAsync(
		string ConnectionString, DatabaseConnectionType ConnectionType,
		string Schema, CancellationToken Token = default)
		=> LegacyParser.ListAsync<TextSnippet>(ConnectionString, ConnectionType, Parser,
			$"SELECT [Snippet_Id], [User_Name], [Code], [Snippet] FROM [{Schema.Replace("]", "]]")}].[Text_Snippet]",
			Token: Token);
}
