/*
 * Indexes the cached time activity draft stages by the time activity draft id they carry.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class TimeActivityDraftStageCache_ByTimeActivityDraftId
	: AsyncLookup<long, TimeActivityDraftStage, TimeActivityDraftStage>.FromQuery<TimeActivityDraftStageCache>
{
	protected override long GetId(TimeActivityDraftStage Input)
		=> Input.TimeActivityDraftId;
}
