/*
 * Emits a single argument pair under rsan(), with the flag formatted by ArgRequests.GetBool:
 * mptby() when true, "0" when false.
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public partial record AllVersionsArgRequest : ArgRequest
{
	readonly bool allVersions;

	public bool Value
	{
		get => allVersions;
		init => allVersions = value;
	}

	public override List<(string Element, string Value)> GetArgs()
		=> [
			(rsan(), ArgRequests.GetBool(Value))
		];
}
