/*
 * Indexes LookUpCodeCache's codes by a category and subject pair, so equal subjects in different
 * categories fall under different keys.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents;

internal class LookUpCodeCache_ByLookUpCodeCategory_BySubject : AsyncLookup<(LookUpCodeCategory, string), LookUpCode, LookUpCode>.FromQuery<LookUpCodeCache>
{
	protected override (LookUpCodeCategory, string) GetId(LookUpCode Input) => (Input.LookUpCodeCategory, Input.Subject);
}
