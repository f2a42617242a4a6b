/*
 * Produces exactly two pairs in a fixed order, paging mode first and cursor second. The cursor
 * element is always emitted, with mptbx() as its value when Cursor is null.
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public partial record PageArgRequest : ArgRequest
{
	readonly PageArgRequestMode mode;
	public PageArgRequestMode Mode
	{
		get => mode;
		init => mode = value;
	}

	readonly string? cursor;
	public string? Cursor
	{
		get => cursor;
		init => cursor = value;
	}

	public override List<(string Element, string Value)> GetArgs()
		=> [
			(rsao(), ArgRequests.GetPagingMode(Mode)),
			(rsap(), ArgRequests.GetString(Cursor)),
		];
}
