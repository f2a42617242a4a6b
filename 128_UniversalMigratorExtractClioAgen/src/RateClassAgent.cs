/*
 * Wires the rate class agent. Three switches gate each packet kind, the user and group caches
 * resolve rates, and the matter cache supplies the matters.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;

namespace UniversalMigrator.Extract.Clio.Agents;

internal partial class RateClassAgent : Agent<MatterJson, Include_Any>
{
	public required Include_RateClass Include_RateClass { protected get; init; }
	public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
	public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }

	/// <summary>
	/// Every cached user is enumerated for each matter to supply fallback rates.
	/// </summary>
	public required UserApiCache Users { protected get; init; }
	public required GroupApiCache Groups { protected get; init; }
	public required MatterApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;
}
