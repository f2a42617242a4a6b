/*
 * Cache of the Language picklist's options, built on PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class LanguageCache() : PicklistOptionCache(PicklistIds.Language);
