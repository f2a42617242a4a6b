/*
 * Turns a numeric id into a sharded location under a root folder. The id is padded to six digits
 * and gives three two-digit folder levels plus the base file name. FileName then extends that name
 * with extra parts and an extension. A blank root leaves every result empty.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal static class FileSystem
{
	public static void FilePath( string Root , long Id , out string Path , out string FileName )
	{
		Path = string.Empty ;
		FileName = string.Empty ;
		if ( Root.IsNotBlank() )
		{
			// Example: root R and id 1234 give "001234", folders R/00/12/34 and file name 001234;
			// a seven-digit id such as 1234567 keeps all digits, but only its first six form the
			// folders.
			string StringId = Id.ToString("000000") ;
			string[] Directories =
			[
				Root ,
				StringId[ ..2 ] ,
				StringId.Substring( 2 , 2 ) ,
				StringId.Substring( 4 , 2 ) ,
			] ;
			Path       = System.IO.Path.Combine( Directories ) ;
			FileName   = StringId ;
		}
	}

	public static string FileName( string          Root
	                             , long            Id
	                             , string          Extension
	                             , params string[] NameParts ) =>
		FileName( Root , Id , Extension , NameParts.AsEnumerable() ) ;

	public static string FileName( string              Root
	                             , long                Id
	                             , string              Extension
	                             , IEnumerable<string> NameParts )
	{
		string Result = string.Empty ;
		if ( Root.IsNotBlank() )
		{
			FilePath( Root , Id , out string Path , out string FileName ) ;
			List<string> FileNameParts =
			[
				FileName ,
				..NameParts ! ,
			] ;
			// The base name comes first, then the extra parts in the order given; the extension
			// follows Constants.ExtensionDelimiter.
			string? FileNameString = Storage.Frame.AggregateId( FileNameParts ) ;
			Result = System.IO.Path.Combine( Path
			                               , FileNameString
			                               + Constants.ExtensionDelimiter
			                               + Extension ) ;
		}

		return Result ;
	}
}
