/*
 * Holds one legacy matter row, tied to its folder by FolderId, with reference code, description
 * and timestamps. ListAsync streams every row of the matters table through the private Parser
 * using LegacyParser.TryListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal record Matter : LegacyRecord<long>
{
	public required long FolderId { get ; init ; }

	public required string ReferenceCode { get ; init ; }

	public required string Description { get ; init ; }

	public required DateTime Created_At { get ; init ; }

	public required DateTime Updated_At { get ; init ; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder ).Data.Add( ReferenceCode ) ;

	/// <summary>
	/// Each field is read from the column named by its LegacyConstants entry, so a renamed column
	/// only needs that constant changed.
	/// </summary>
	private static Matter Parser( DataReaderParserContext Context ) =>
		new Matter
		{
			Id            = Context.TryParseLong( LegacyConstants.Matters_MatterId ) ,
			FolderId      = Context.TryParseLong( LegacyConstants.Matters_FolderId ) ,
			ReferenceCode = Context.TryParseString( LegacyConstants.Matters_ReferenceCode ) ,
			Description   = Context.TryParseString( LegacyConstants.Matters_Description ) ,
			Created_At    = Context.TryParseDateTime( LegacyConstants.Matters_CreatedAt ) ,
			Updated_At    = Context.TryParseDateTime( LegacyConstants.Matters_UpdatedAt ) ,
		} ;

	/// <summary>
	/// Uses TryListAsync where Page and User use ListAsync; the query reads every column of every
	/// row with no filter or ordering.
	/// </summary>
	public static IAsyncEnumerable<Matter> ListAsync( string ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default )
	{
		string Command = $"""
		                  select * from {LegacyConstants.Matters_Object} ;
		                  """ ;
		return LegacyParser.TryListAsync( ConnectionString , ConnectionType , Parser , Command , Token ) ;
	}
}
