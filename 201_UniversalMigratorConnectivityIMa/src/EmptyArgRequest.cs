/*
 * Contributes no argument pairs; ArgRequests.Empty exposes a shared instance.
 */
using global::System.Collections.Generic;

namespace UniversalMigrator.Connectivity.IManageWork;

public record EmptyArgRequest : ArgRequest
{
	public override List<(string Element, string Value)> GetArgs()
		=> [];
}
