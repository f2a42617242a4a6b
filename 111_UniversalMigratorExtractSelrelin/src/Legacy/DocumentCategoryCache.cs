/*
 * Cache of the document categories picklist's options, built on PicklistOptionCache.
 */
namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal class DocumentCategoryCache() : PicklistOptionCache(PicklistIds.DocumentCategories);
