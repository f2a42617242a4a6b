/*
 * Matches a calendar entry category to an existing event-type picklist item instead of creating
 * one, looking up its non-blank reference code and then its subject in EventTypes.ById.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Seltalio.Agents;

class CalendarEntryCategoryAgent : Agent<CalendarEntryCategoryPacket, PicklistItemJson, Include_CalendarEntryCategory>
{
	public required ActivityEventTypePicklistCache EventTypes { protected get; init; }
	protected override async Task<PicklistItemJson?> InjectItemAsync(Frame<CalendarEntryCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		PicklistItemJson? z = null;
		IEnumerable<string> Keys = new[] { Input.Final.ReferenceCode_Computed(Input.Id), Input.Final.Subject_Computed() }.WhereIsNotBlank();
		var Lookups = new[] { EventTypes.ById };
		// Keys form the outer loop, so a reference-code hit beats a subject hit; with no hit, null
		// is returned.
		z ??= Keys.SelectMany(x => Lookups, (x, y) => new { x, y }).Select(x => new { x.x, Found = x.y.TryGetValue(x.x, out PicklistItemJson? o) ? o : null }).Where(x => x.Found != null).Select(x => x.Found).FirstOrDefault();
		return z;
	}
}
