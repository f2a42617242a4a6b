/*
 * Indexes the lookup codes from LookUpCodeCache by their category, the key that GetId returns for
 * each code.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class LookUpCodeCache_ByLookUpCodeCategory : AsyncLookup<LookUpCodeCategory, LookUpCode, LookUpCode>.FromQuery<LookUpCodeCache>
{
	protected override LookUpCodeCategory GetId(LookUpCode Input) => Input.LookUpCodeCategory;
}
