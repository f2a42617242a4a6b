/*
 * Emits the paging-mode pair set to Offset, plus a cursor pair whose value is mptbx().
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public record OffsetArgRequest : ArgRequest
{
	public override List<(string Element, string Value)> GetArgs()
		=> new PageArgRequest
		{
			Mode = PageArgRequestMode.Offset,
		}.GetArgs();

}
