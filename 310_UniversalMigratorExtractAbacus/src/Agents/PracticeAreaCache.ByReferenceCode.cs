/*
 * Groups the practice-area law codes by ReferenceCode. Unlike the other lookups, it reads them
 * through the inherited FromQuery base over PracticeAreaCache rather than through a Cache
 * property.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class PracticeAreaCache_ByReferenceCode : AsyncLookup<string, global::UniversalMigrator.Extract.Abacus.Legacy.LawCode, global::UniversalMigrator.Extract.Abacus.Legacy.LawCode>.FromQuery<PracticeAreaCache>
{
    protected override string GetId(global::UniversalMigrator.Extract.Abacus.Legacy.LawCode Input) => Input.ReferenceCode;
}
