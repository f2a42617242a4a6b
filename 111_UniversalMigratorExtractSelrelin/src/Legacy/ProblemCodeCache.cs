/*
 * Cache of the ProblemCode picklist's options, built on PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class ProblemCodeCache() : PicklistOptionCache(PicklistIds.ProblemCode);
