/*
 * Defines a legacy description record keyed by a long Id, holding its ParentId, DisplayOrder and
 * Description text.
 */
using UniversalMigrator.Storage.Legacy ;
using System.ComponentModel ;

using UniversalMigrator.Storage ;


namespace UniversalMigrator.Extract.Elite.Legacy ;

internal record EntryDescription : LegacyRecord <long>
{
	public required long ParentId
	{
		get ;
		init ;
	}

	public required long DisplayOrder
	{
		get ;
		init ;
	}

	public required string Description
	{
		get ;
		init ;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
	{
		// The debugger view shows the description text as data and DisplayOrder as a postfix.
		return base.GetDebuggerDisplayBuilder ( Builder ).Data.Add ( Description ).Postfix.Add ( ( long ? ) DisplayOrder ) ;
	}
}
