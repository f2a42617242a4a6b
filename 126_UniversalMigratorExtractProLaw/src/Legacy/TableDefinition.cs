/*
 * Reads the table definitions in CASCADE_TABLES. ListAsync selects the table name, custom flag,
 * tab name, description, parent id and form name, and Parser copies them onto a TableDefinition
 * keyed by CT_ID. LegacyParser runs the query and applies Parser to the rows.
 */
#pragma warning disable SA1649 // File name should match first type name
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Uses [CASCADE_TABLES] [CT_ID];. 
/// </summary>
/// <seealso cref="UniversalMigrator.Storage.Legacy.LegacyRecord{String}" />
/// <seealso cref="System.IEquatable{TableDefinition}" />
internal record TableDefinition
	: LegacyRecord<string>
	, IEquatable<TableDefinition>
{
	public required bool IsCustom
	{
		get;
		init;
	}

	public required string DbTableName
	{
		get;
		init;
	}

	public required string Subject
	{
		get;
		init;
	}

	public required string Description
	{
		get;
		init;
	}

	public required string ParentCustomTableId
	{
		get;
		init;
	}

	public required string ParentCustomTabId
	{
		get;
		init;
	}

	public required string CascadeFormName
	{
		get;
		init;
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		// After what the base record adds, the debugger text puts the database table name in the
		// type slot and Subject, read from TAB_NAME, in the data slot.
		return base.GetDebuggerDisplayBuilder( Builder ).Type.Add( this.DbTableName ).Data.Add( this.Subject );
	}

	/// <summary>Parsers the specified context.</summary>
	/// <param name="Context">The context.</param>
	/// <returns></returns>
	private static TableDefinition Parser( DataReaderParserContext Context )
	{
		return new TableDefinition
		{
			Id = Context.TryParseString( "CT_ID" ),
			DbTableName = Context.TryParseString( "TABLE_NAME" ),
			IsCustom = Context.TryParseBoolYN( nameof( IsCustom ) ),
			Subject = Context.TryParseString( "TAB_NAME" ),
			Description = Context.TryParseString( "DESCRIP" ),
			ParentCustomTableId = Context.TryParseString( "CT_ID_PARENT" ),
			ParentCustomTabId = Context.TryParseString( "CT_ID" ),
			CascadeFormName = Context.TryParseString( "FORM_NAME" ),
		};
	}

	public static IAsyncEnumerable<TableDefinition> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		// The query has no filter, so rows of every IsCustom value come back, and callers tell
		// them apart by that flag.
		string commandText = $"""
			SELECT
				CT_ID,
				TABLE_NAME,
				{nameof( IsCustom )},
				TAB_NAME,
				DESCRIP,
				CT_ID_PARENT, -- Review
				CT_ID,	-- (tab where this table is embedded) NOT THE ID TRACKED BY [CASCADE_TABLES]
				FORM_NAME
			FROM [CASCADE_TABLES];
			""";

		return LegacyParser.ListAsync<TableDefinition>( ConnectionString, ConnectionType, Parser, Query: commandText, Token: Token );
	}
}
