/*
 * Keys the steps from MatterProcessEntryStepCache by the id of their process entry, through the
 * FromQuery lookup base.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class
	MatterProcessEntryStepCache_ByMatterProcessEntryId: AsyncLookup<string, MatterProcessEntryStep,
		MatterProcessEntryStep>.FromQuery<MatterProcessEntryStepCache>
{
	protected override string GetId(MatterProcessEntryStep Input) => Input.MatterProcessEntryId;
}
