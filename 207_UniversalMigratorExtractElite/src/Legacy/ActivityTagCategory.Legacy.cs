/*
 * Reads activity tag categories from the legacy ActTagCat table: ListAsync hands a fixed select
 * statement and the Parser callback to LegacyParser.ListAsync, and Parser turns each returned row
 * into a record keyed by the table's ID column.
 */
using System.Collections.Generic ;
using UniversalMigrator.Storage.Legacy ;
using System.Threading ;

using UniversalMigrator.Storage ;


namespace UniversalMigrator.Extract.Elite.Legacy ;

internal record ActivityTagCategory : LegacyRecord <string>
{
	public required string ReferenceCode
	{
		get ;
		init ;
	}

	public required string Subject
	{
		get ;
		init ;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder ( Builder ).Data.Add ( Subject ) ;
	}

	/// <summary>
	/// The ID column, aliased as Reference Code, is read once into a local and used both as the
	/// record Id and as ReferenceCode, so the two always hold the same value.
	/// </summary>
	private static ActivityTagCategory Parser ( DataReaderParserContext Context )
	{
		var TempReferenceCode = Context.TryParseString ( "Reference Code"u8, true ) ;
		var Result = new ActivityTagCategory
		{
			Id = TempReferenceCode,
			ReferenceCode = TempReferenceCode,
			Subject = Context.TryParseString ( "Subject"u8, true ),
		} ;
		return Result ;
	}

	public static IAsyncEnumerable<ActivityTagCategory> ListAsync ( string ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default )
	{
		var SQLStatement =
			"""
			select
				[acthdr].[ID]                as [Reference Code] ,
				[acthdr].[VC_SUBJECT]        as [Subject]
			from [ActTagCat] as [acthdr]
			""" ;
		return LegacyParser.ListAsync ( ConnectionString , ConnectionType , Parser , SQLStatement , Token ) ;
	}
}
