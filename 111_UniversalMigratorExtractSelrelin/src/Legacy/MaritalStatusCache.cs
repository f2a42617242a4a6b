/*
 * Cache of the MaritalStatus picklist's options, built on PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class MaritalStatusCache() : PicklistOptionCache(PicklistIds.MaritalStatus);
