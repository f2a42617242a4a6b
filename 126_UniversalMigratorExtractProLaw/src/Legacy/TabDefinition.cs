/*
 * Reads the tab definitions stored in CASCADE_TABS. ListAsync runs a fixed select through
 * LegacyParser, and Parser maps each row onto a TabDefinition, keeping the tab type as Subject
 * along with the report name, the custom-query id and the position.
 */
#pragma warning disable SA1649 // File name should match first type name
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Uses [CASCADE_TABS] [CT_ID];. 
/// </summary>
/// <seealso cref="UniversalMigrator.Storage.Legacy.LegacyRecord{System.String}" />
/// <seealso cref="System.IEquatable{TabDefinition}" />
internal record TabDefinition
	: LegacyRecord<string>
	, IEquatable<TabDefinition>
{
	/// <summary>TM, PE, etc.</summary>
	public required string Subject
	{
		get;
		init;
	}

	public required string CustomReportType
	{
		get;
		init;
	}

	public required bool IsCustom
	{
		get;
		init;
	}

	public required string CustomQueryId
	{
		get;
		init;
	}

	public required string Name
	{
		get;
		init;
	}

	public required long DisplayOrder
	{
		get;
		init;
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		// After what the base record adds, the debugger text puts CustomReportType in the type
		// slot and Subject in the data slot.
		return base.GetDebuggerDisplayBuilder( Builder ).Type.Add( this.CustomReportType ).Data.Add( this.Subject );
	}

	/// <summary>Parsers the specified context.</summary>
	/// <param name="Context">The context.</param>
	/// <returns></returns>
	private static TabDefinition Parser( DataReaderParserContext Context )
	{
		return new TabDefinition
		{
			Id = Context.TryParseString( "CT_ID" ),
			Subject = Context.TryParseString( "TAB_TYPE" ),
			CustomReportType = Context.TryParseString( "RPT_NAME" ),
			IsCustom = Context.TryParseBoolYN( nameof( IsCustom ) ),
			CustomQueryId = Context.TryParseString( "UDF_ID" ),
			Name = Context.TryParseString( "NAME" ),
			DisplayOrder = Context.TryParseLong( "POS" ),
		};
	}

	public static IAsyncEnumerable<TabDefinition> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		string commandText = $"""
			SELECT
			    CT_ID,	-- Id of this tab
				TAB_TYPE,			-- TM, PE, etc.
				RPT_NAME,
				{nameof( IsCustom )},
				UDF_ID,	-- ID for custom rpt
				NAME,
				POS	-- display order
			FROM [CASCADE_TABS];
			""";

		return LegacyParser.ListAsync<TabDefinition>( ConnectionString, ConnectionType, Parser, Query: commandText, Token: Token );
	}
}
