/*
 * Looks up the PracticeArea records of PracticeAreaCache by their ReferenceCode, which GetId
 * returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class PracticeAreaCache_ByReferenceCode : AsyncLookup<string, PracticeArea, PracticeArea>.FromQuery<PracticeAreaCache>
{
	protected override string GetId(PracticeArea Input) => Input.ReferenceCode;
}
