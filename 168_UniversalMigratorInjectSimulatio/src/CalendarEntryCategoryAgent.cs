using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

/// <summary>
/// Calendar entry categories use the shared subject-or-description check unchanged.
/// </summary>
internal class CalendarEntryCategoryAgent : NamedCatalogAgent<CalendarEntryCategoryPacket, Include_CalendarEntryCategory>;
