/*
 * Reads client contacts from the legacy clntable table. ListAsync passes a select statement and
 * the Parser callback to LegacyParser.ListAsync, which runs it against the given connection and
 * produces records from the rows. Parser reads each column by the alias given in the query, so the
 * SQL aliases and the UTF-8 names in Parser must be kept in step. The display number becomes the
 * record Id, and the six address lines are gathered into one immutable array.
 */
using System ;
using System.Collections.Generic ;
using UniversalMigrator.Storage.Legacy ;
using System.Threading ;

using System.Collections.Immutable ;

using UniversalMigrator.Storage ;


namespace UniversalMigrator.Extract.Elite.Legacy ;

internal record ClientContact : LegacyRecord <string>
{
	/// <summary>
	/// Filled from the ORIGID column.
	/// </summary>
	public required string OriginatingUserId
	{
		get ;
		init ;
	}

	public required string LocationId
	{
		get ;
		init ;
	}

	public required string DisplayNumber
	{
		get ;
		init ;
	}

	public required string Name1
	{
		get ;
		init ;
	}

	public required string Name2
	{
		get ;
		init ;
	}

	public required string Phone_Prefix
	{
		get ;
		init ;
	}

	public required string Phone_Main
	{
		get ;
		init ;
	}

	public required string Phone_Fax
	{
		get ;
		init ;
	}

	public required string Address_City
	{
		get ;
		init ;
	}

	public required string Address_Region
	{
		get ;
		init ;
	}

	public required string Address_PostalCode
	{
		get ;
		init ;
	}

	public required string Address_Country
	{
		get ;
		init ;
	}

	/// <summary>
	/// Holds the Address1 to Address6 columns in that order, after the WhereIsNotBlank step in
	/// Parser, instead of six separate properties.
	/// </summary>
	public required ImmutableArray<string> Address
	{
		get ;
		init ;
	}

	/// <summary>
	/// Taken from CREATEDTIME through the fixed-pattern timestamp parse and OldIsNull in Parser.
	/// </summary>
	public required DateTime ? Created_At
	{
		get ;
		init ;
	}

	public required DateTime ? Updated_At
	{
		get ;
		init ;
	}

	/// <summary>
	/// Filled from the USERGUID column, not from a column named for a creator.
	/// </summary>
	public required string Created_By
	{
		get ;
		init ;
	}

	public required string Updated_By
	{
		get ;
		init ;
	}

	/// <summary>
	/// Shows both name columns as one data entry; the cast gives the collection expression the
	/// IEnumerable&lt;string&gt; target type it needs.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder ( Builder )
		           .Data.Add ( ( IEnumerable <string> ) [ Name1 , Name2 , ] ) ;
	}

	/// <summary>
	/// Builds one contact from the current row; both timestamps are parsed with the pattern
	/// yyyy-MM-dd HH:mm:ss and then passed through OldIsNull before landing in the nullable
	/// Created_At and Updated_At.
	/// </summary>
	private static ClientContact Parser ( DataReaderParserContext Context )
	{
		// DisplayNumber is read twice, once for Id and once for the DisplayNumber property, so
		// both always carry the same text.
		var Result = new ClientContact
		{
			Id = Context.TryParseString ( "DisplayNumber"u8, true ) ,
			OriginatingUserId = Context.TryParseString ( "OriginatingUserId"u8, true ) ,
			LocationId = Context.TryParseString ( "LocationId"u8, true ) ,
			DisplayNumber = Context.TryParseString ( "DisplayNumber"u8, true ) ,
			Name1 = Context.TryParseString ( "Name1"u8, true ) ,
			Name2 = Context.TryParseString ( "Name2"u8, true ) ,
			Address = new [ ]
			          {
				          Context.TryParseString ( "Address1"u8, true ) ,
				          Context.TryParseString ( "Address2"u8, true ) ,
				          Context.TryParseString ( "Address3"u8, true ) ,
				          Context.TryParseString ( "Address4"u8, true ) ,
				          Context.TryParseString ( "Address5"u8, true ) ,
				          Context.TryParseString ( "Address6"u8, true ) ,
			          }.WhereIsNotBlank ( ).ToImmutableArray ( ) ,
			Address_City = Context.TryParseString ( "Address_City"u8, true ) ,
			Address_Region = Context.TryParseString ( "Address_Region"u8, true ) ,
			Address_Country = Context.TryParseString ( "Address_Country"u8, true ) ,
			Address_PostalCode = Context.TryParseString ( "Address_PostalCode"u8, true ) ,
			Phone_Prefix = Context.TryParseString ( "Phone_Prefix"u8, true ) ,
			Phone_Fax = Context.TryParseString ( "Phone_Fax"u8, true ) ,
			Phone_Main = Context.TryParseString ( "Phone_Main"u8, true ) ,
			Created_At = Context.TryParseDateTime ( "Created_At"u8, "yyyy-MM-dd HH:mm:ss" ).OldIsNull ( ) ,
			Updated_At = Context.TryParseDateTime ( "Updated_At"u8, "yyyy-MM-dd HH:mm:ss" ).OldIsNull ( ) ,
			Created_By = Context.TryParseString ( "Created_By"u8, true ) ,
			Updated_By = Context.TryParseString ( "Updated_By"u8, true ) ,
		} ;
		return Result ;
	}

	/// <summary>
	/// The query has no where clause, so it asks for every row of clntable; the Token is handed on
	/// to LegacyParser.ListAsync unchanged.
	/// </summary>
	public static IAsyncEnumerable<ClientContact> ListAsync ( string ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default )
	{
		// Each alias here is the name Parser looks up; for example, CITY arrives as Address_City
		// and PHONENUM as Phone_Main.
		var SQLStatement =
			"""
			select
				[client].[DISPLAYNUM]                                                         as [DisplayNumber] ,
				[client].[ORIGID]                                                             as [OriginatingUserId] ,
				[client].[LOCATION]                                                           as [LocationId] ,
				[client].[NAME1]                                                              as [Name1] ,
				[client].[NAME2]                                                              as [Name2] ,
				[client].[ADDRESS1]                                                           as [Address1] ,
				[client].[ADDRESS2]                                                           as [Address2] ,
				[client].[ADDRESS3]                                                           as [Address3] ,
				[client].[ADDRESS4]                                                           as [Address4] ,
				[client].[ADDRESS5]                                                           as [Address5] ,
				[client].[ADDRESS6]                                                           as [Address6] ,
				[client].[CITY]                                                               as [Address_City] ,
				[client].[REGION]                                                             as [Address_Region] ,
				[client].[COUNTRY]                                                            as [Address_Country] ,
				[client].[POSTCODE]                                                           as [Address_PostalCode] ,
				[client].[PHONEPRE]                                                           as [Phone_Prefix] ,
				[client].[FAXNUMBER]                                                          as [Phone_Fax] ,
				[client].[PHONENUM]                                                           as [Phone_Main] ,
				[client].[CREATEDTIME]                                                        as [Created_At] ,
				[client].[MODIFIEDTIME]                                                       as [Updated_At] ,
				[client].[USERGUID]                                                           as [Created_By] ,
				[client].[MODIFIEDBY]                                                         as [Updated_By]
			from [clntable] as [client]
			""" ;
		return LegacyParser.ListAsync ( ConnectionString , ConnectionType , Parser , SQLStatement , Token ) ;
	}
}
