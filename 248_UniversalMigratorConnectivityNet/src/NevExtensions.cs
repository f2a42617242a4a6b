/*
 * Turns an item's extension into a NevType, falling back to Document when nothing matches. The two
 * extension-method overloads pass the Ext of NevAttributesJson or NevJson to the string version.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public static class NevExtensions
{
	public static NevType GetItemType ( string Extension )
	{
		// Document is the fallback, so an unknown or empty extension is treated as a plain
		// document.
		var type = NevType.Document;

		var extension = Extension.AsText ();

		// The checks run in order and stop at the first match, so if two constants were equal the
		// earlier branch would win.
		if ( extension.Equals ( NdFileExtensions.Folder ) )
			type = NevType.Folder;
		else if ( extension.Equals ( NdFileExtensions.SavedSearch ) )
			type = NevType.SavedSearch;
		else if ( extension.Equals ( NdFileExtensions.ColabSpace ) )
			type = NevType.CollaborationSpace;
		else if ( extension.Equals ( NdFileExtensions.Task ) )
			type = NevType.Task;
		else if ( extension.Equals ( NdFileExtensions.Workspace ) )
			type = NevType.Workspace;
		else if ( extension.Equals ( NdFileExtensions.Filter ) )
			type = NevType.Filter;
		else if ( extension.Equals ( NdFileExtensions.PatternBuilder_Ndar ) )
			type = NevType.PatternBuilder_Ndar;
		else if ( extension.Equals ( NdFileExtensions.PatternBuilder_Ndab ) )
			type = NevType.PatternBuilder_Ndab;
		else if ( extension.Equals ( NdFileExtensions.Discussion ) )
			type = NevType.Discussion;

		return type;
	}

	public static NevType GetItemType ( this NevAttributesJson This ) => GetItemType ( This.Ext );

	/// <summary>
	/// Reads through Attributes, so a NevJson whose Attributes is null throws here.
	/// </summary>
	public static NevType GetItemType ( this NevJson This ) => GetItemType ( This.Attributes.Ext );
}
