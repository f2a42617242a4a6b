/*
 * Loads the rows of INITIAL_SETUP as Setting records, with S_PKID as Id, S_ID as Section, and the
 * NAME and VALUE columns kept as strings. ListAsync passes the unfiltered query and Parser to
 * LegacyParser.
 */
#pragma warning disable SA1649 // File name should match first type name
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Uses [INITIAL_SETUP] [S_ID];. 
/// </summary>
/// <seealso cref="UniversalMigrator.Storage.Legacy.LegacyRecord{String}" />
/// <seealso cref="System.IEquatable{Setting}" />
internal record Setting
	: LegacyRecord<string>
	, IEquatable<Setting>
{
	public required string Section
	{
		get;
		init;
	}

	public required string Name
	{
		get;
		init;
	}

	public required string Value
	{
		get;
		init;
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		// After what the base record adds, the debugger text shows Section in the data slot,
		// followed by Name and Value as one name-value pair.
		return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.Section! ).Data.AddNameValue( this.Name, this.Value );
	}

	/// <summary>Parsers the specified context.</summary>
	/// <param name="Context">The context.</param>
	/// <returns></returns>
	private static Setting Parser( DataReaderParserContext Context )
	{
		return new Setting
		{
			Id = Context.TryParseString( "S_PKID" ),
			Section = Context.TryParseString( "S_ID" ),
			Name = Context.TryParseString( "NAME" ),
			Value = Context.TryParseString( "VALUE" ),
		};
	}

	public static IAsyncEnumerable<Setting> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		// The query has no WHERE or ORDER BY, so no section is skipped and rows come in whatever
		// order the database returns them.
		string commandText = $"""
			SELECT
				S_PKID,
				S_ID,
				NAME,
				VALUE
			FROM [INITIAL_SETUP];
			""";

		return LegacyParser.ListAsync<Setting>( ConnectionString, ConnectionType, Parser, Query: commandText, Token: Token );
	}
}
