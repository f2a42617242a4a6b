/*
 * Cache of the SpecialProblemCode picklist's options, built on PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class SpecialProblemCodeCache() : PicklistOptionCache(PicklistIds.SpecialProblemCode);
