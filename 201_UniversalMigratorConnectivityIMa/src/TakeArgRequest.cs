/*
 * Emits one limit pair under rsar(); a null Take still emits the element, with mptbx() as its
 * value.
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public partial record TakeArgRequest : ArgRequest
{
	readonly long? take;

	public long? Take
	{
		get => take;
		init => take = value;
	}

	public override List<(string Element, string Value)> GetArgs()
		=> [
			(rsar(), ArgRequests.GetLimit(Take))
		];
}
