using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Turns each UnbilledTimeActivityProspective row into time activity output through the shared conversion, gated by the
/// unbilled-time and tag-relation switches.
/// </summary>
internal class UnbilledTimeActivityProspectiveAgent : Agent<UnbilledTimeActivityProspective, Include_Any>
{
	public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }
	public required TimeActivityTemplateCache TemplateCache { protected get; init; }

	protected override IAsyncEnumerable<object> ConvertItemAsync(UnbilledTimeActivityProspective Input, QueryExtractorInputContext InputContext)
		=> ConvertItemsAsync(Input, null, Include_TimeActivity_Unbilled, Include_ActivityTagRelatedTimeActivity, TemplateCache);
}
