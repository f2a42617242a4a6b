/*
 * Cache of the Gender picklist's options, built on PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class GenderCache() : PicklistOptionCache(PicklistIds.Gender);
