/*
 * Matter stage options are drawn from the CaseStatus picklist, via PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class MatterStageCache() : PicklistOptionCache(PicklistIds.CaseStatus);
