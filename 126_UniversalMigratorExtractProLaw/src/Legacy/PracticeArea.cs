/*
 * Builds the list of practice areas from the distinct USERCHAR10 values in UDF_CONTACT. Each value
 * serves as both the record's Id and its display name.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Data;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Uses [UDF_CONTACT] [USERCHAR10];. 
/// </summary>
/// <seealso cref="UniversalMigrator.Storage.Legacy.LegacyRecord{System.String}" />
/// <seealso cref="System.IEquatable{PracticeArea}" />
internal record PracticeArea
	: LegacyRecord<string>
	, IEquatable<PracticeArea>
{
	public required string DisplayName
	{
		get;
		init;
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.DisplayName );
	}

	/// <summary>Parsers the specified context.</summary>
	/// <param name="Context">The context.</param>
	/// <returns></returns>
	private static PracticeArea Parser( DataReaderParserContext Context )
	{
		// One column feeds both properties, so two practice areas have the same Id exactly when
		// their names match.
		string practiceArea = Context.TryParseString( "USERCHAR10" );

		return new PracticeArea
		{
			Id = practiceArea,
			DisplayName = practiceArea,
		};
	} // Parser.

	public static IAsyncEnumerable<PracticeArea> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
	{
		string commandText = $"""
			SELECT DISTINCT
				USERCHAR10
			FROM [UDF_CONTACT]
			ORDER BY
				USERCHAR10;
			""";

		// DistinctBy keeps the first record per Id in the ORDER BY order. The Where after it drops
		// blank Ids, so a contact with no practice area yields no record.
		return
			LegacyParser
				.ListAsync<PracticeArea>( ConnectionString, ConnectionType, Parser, Query: commandText, Token: Token )
				.DistinctBy( x => x.Id )
				.Where( x => x.Id.IsNotBlank() );
	} // ListAsync.
}
