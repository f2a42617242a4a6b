/*
 * Delegates to PageArgRequest in Cursor mode, giving paging-mode and cursor pairs; a null cursor
 * becomes mptbx().
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public record CursorArgRequest : ArgRequest
{
	readonly string? cursor;

	public string? Cursor
	{
		get => cursor;
		init => cursor = value;
	}

	public override List<(string Element, string Value)> GetArgs()
		=> new PageArgRequest
		{
			Cursor = Cursor,
			Mode = PageArgRequestMode.Cursor
		}.GetArgs();
}
