/*
 * Cache of the Ethnicity picklist's options, built on PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class EthnicityCache() : PicklistOptionCache(PicklistIds.Ethnicity);
