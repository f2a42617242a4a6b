/*
 * Cache of the matter participant types picklist's options, via PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class MatterParticipantTypeCache() : PicklistOptionCache(PicklistIds.MatterParticipantTypes);
