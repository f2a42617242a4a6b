/*
 * Emits one offset pair under rsaq(); a null Skip still emits the element, with mptbx() as its
 * value.
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public partial record SkipArgRequest : ArgRequest
{
	readonly long? skip;

	public long? Skip
	{
		get => skip;
		init => skip = value;
	}

	public override List<(string Element, string Value)> GetArgs()
		=> [
			(rsaq(), ArgRequests.GetOffset(Skip))
		];
}
