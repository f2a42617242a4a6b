/*
 * Emits one pair under rsas() carrying the flag: mptby() when true, "0" when false.
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public partial record TotalArgRequest : ArgRequest
{
	readonly bool total;

	public bool Value
	{
		get => total;
		init => total = value;
	}

	public override List<(string Element, string Value)> GetArgs()
		=> [
			(rsas(), ArgRequests.GetBool(Value))
		];
}
