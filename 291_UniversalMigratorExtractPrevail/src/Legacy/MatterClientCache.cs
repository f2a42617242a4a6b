/*
 * Keys the client contacts in Cache by matter id. GetValuesAsync takes SafeValues, keeps only
 * entries with IsClient set, and wraps them as an async sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.Prevail.Legacy;

#pragma warning disable CA1812
internal class MatterClientCache: AsyncLookup<string, MatterParticipatingContact>
{
	public required MatterParticipatingContactCache Cache { protected get; init; }

	protected override string GetId(MatterParticipatingContact Input) => Input.MatterId;
	protected override IAsyncEnumerable<MatterParticipatingContact> GetValuesAsync() =>
		Cache
			.SafeValues
			.Where(x => x.IsClient)
			.ToAsyncEnumerable();
}
