/*
 * Async lookup over PartyCache's parties, keyed by MatterId and holding only parties whose
 * OurClient is true, so false or null are dropped.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	class MatterClientCache : AsyncLookup<string, Party, Party>.FromQuery<PartyCache>
	{
		protected override string GetId(Party Input)
			=> Input.MatterId;
		protected override IAsyncEnumerable<Party> GetValuesAsync()
			=> base.GetValuesAsync()
			.Where(x => x.OurClient == true);
	}
}
