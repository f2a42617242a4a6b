/*
 * Reads legacy page rows, each joined to its page link and, where one exists, its source-path
 * record, and turns every row into a PDF or TIF page record. Parser picks the subtype from the
 * page extension. PDF pages point at the document's own file and carry a page number, while other
 * pages point at their own source-path record. Rows come back in ascending Sort order.
 */
using System.Collections.Generic;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal abstract record Page : LegacyRecord
{
	public required long DocumentFileId { get ; init ; }

	public required DocumentFilePage DocumentPage { get ; init ; }

	public required long Sort { get ; init ; }

	public required string Extension { get ; init ; }

	public required long FileSystemSourcePathId { get ; init ; }

	public required PageRotation FileSystemSourcePathRotation { get ; init ; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder )
		    .Data.Add( $"Document: {DocumentFileId}, Sort: {Sort}, Extension: {Extension.ToUpperInvariant()}, Id: {FileSystemSourcePathId}" ) ;

	private static Page Parser( DataReaderParserContext Context )
	{
		Page? Result = default ;

		// PageId is taken from the link table; the inner join makes it equal to the page table's
		// id.
		long          PageId                  = Context.TryParseLong( LegacyConstants.PageLink_PageId ) ;
		long          FileId                  = Context.TryParseLong( LegacyConstants.PageLink_FileId ) ;
		long          Sort                    = Context.TryParseLong( LegacyConstants.Page_Sort ) ;
		string        Extension               = Context.TryParseString( LegacyConstants.Page_Extension ) ;
		DocumentFilePage DocumentPage = new DocumentFilePage
		                                {
			                                PageId   = PageId ,
			                                DocumentId = FileId ,
		                                } ;
		// Codes 1, 2 and 3 map to Right_090, Right_180 and Right_270; any other value becomes
		// None.
		PageRotation FileSystemSourcePathRotation =
			Context.TryParseLong( LegacyConstants.FileSystemSourcePath_Rotation ) switch
			{
				1 => PageRotation.Right_090 ,
				2 => PageRotation.Right_180 ,
				3 => PageRotation.Right_270 ,
				_ => PageRotation.None ,
			} ;

		// Any extension that does not compare equal to "pdf" here, the empty one included, is
		// built as a TIF page.
		if ( Extension.AsText().Equals( "pdf" ) )
		{
			// The stored number is one-based; PageIndex below is derived as PageNumber - 1, so
			// page 1 gives index 0 and a stored 0 would give -1.
			int PageNumber = Context.TryParseInt( LegacyConstants.Page_PageNumber ) ;
			// For a PDF the source-path id is the file id itself, so every page of one document
			// resolves to the same file and is told apart by PageNumber.
			Result = new Page_Pdf
			         {
				         DocumentFileId            = FileId ,
				         Sort                      = Sort ,
				         Extension                 = Extension ,
				         FileSystemSourcePathId    = FileId ,
				         FileSystemSourcePathRotation = FileSystemSourcePathRotation ,
				         PageNumber                = PageNumber ,
				         PageIndex                 = PageNumber - 1 ,
				         DocumentPage              = DocumentPage ,
			         } ;
		}
		else
		{
			// Each TIF page takes its own source-path id from the left-joined row.
			long FileSystemSourcePathId =
				Context.TryParseLong( LegacyConstants.FileSystemSourcePath_FileSystemSourcePathId ) ;
			Result = new Page_Tif
			         {
				         DocumentFileId            = FileId ,
				         Sort                      = Sort ,
				         Extension                 = Extension ,
				         FileSystemSourcePathId    = FileSystemSourcePathId ,
				         FileSystemSourcePathRotation = FileSystemSourcePathRotation ,
				         DocumentPage              = DocumentPage ,
			         } ;
		}

		return Result ;
	}

	public static IAsyncEnumerable<Page> ListAsync( string            ConnectionString ,
	                                                DatabaseConnectionType ConnectionType ,
	                                                CancellationToken Token = default )
	{
		string Command = $"""
		                  select *
		                  from {LegacyConstants.Page_Object} as {LegacyConstants.Alias_Page}
		                      inner join {LegacyConstants.PageLink_Object} as {LegacyConstants.Alias_PageLink} on {LegacyConstants.Page_Id} = {LegacyConstants.PageLink_PageId}
		                      left join {LegacyConstants.FileSystemSourcePath_Object} as {LegacyConstants.Alias_FileSystemSourcePath} on {LegacyConstants.PageLink_FileId} = {LegacyConstants.FileSystemSourcePath_FileId}
		                  order by {LegacyConstants.Page_Sort} asc ;
		                  """ ;
		// Sorting is done in the query across all documents together, so callers receive the pages
		// already ordered by Sort.
		return LegacyParser.ListAsync( ConnectionString ,
		                                ConnectionType ,
		                                Parser ,
		                                Command ,
		                                Token ) ;
	}
}

/// <summary>
/// Page stored inside a PDF file shared with its sibling pages, located by PageNumber (one-based)
/// or PageIndex (zero-based).
/// </summary>
internal record Page_Pdf : Page
{
	public int PageNumber { get ; init ; }

	public int PageIndex { get ; init ; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder ).Postfix.Add( $"Page: {PageNumber}" ) ;
}

/// <summary>
/// Page stored as a separate image file; it adds no members to Page and keeps the base debugger
/// display unchanged.
/// </summary>
internal record Page_Tif : Page
{
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder ) ;
}
