/*
 * Names a legacy database dictionary of MatterNote records keyed by string rather than long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterNoteCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterNote>
{
}
