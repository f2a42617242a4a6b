/*
 * Builds the lookup tables the extract agents use to resolve legacy records. Primary caches hold
 * contacts, picklist items, blobs, cities, document sites, notes, cross-links and offices keyed by
 * string from the legacy database. Secondary lookups re-key offices, document sites and
 * cross-links by another field taken through GetId. Picklist items are narrowed in stages: valid
 * items are grouped by category id, and each FilteredPicklistItemCache subclass takes one group by
 * fixing its category in its constructor.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.BelriNix.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, string, Contact>
{
}

internal class PicklistItemCache : LegacyDatabaseDictionary<LegacyDatabase, string, PicklistItem>
{
}

internal class BlobCache : LegacyDatabaseDictionary<LegacyDatabase, string, Blob>
{
}

internal class CityCache : LegacyDatabaseDictionary<LegacyDatabase, string, City>
{
}

internal class DocumentSiteCache : LegacyDatabaseDictionary<LegacyDatabase, string, DocumentSite>
{
}

internal class NoteCache : LegacyDatabaseDictionary<LegacyDatabase, string, Note>
{
}

internal class XLinkCache : LegacyDatabaseDictionary<LegacyDatabase, string, XLink>
{
}

internal class OfficeCache : LegacyDatabaseDictionary<LegacyDatabase, string, Office>
{
}

/// <summary>
/// Re-keys offices by ReferenceCode, which lets UserAgent turn a user's office reference code into
/// an office.
/// </summary>
internal class OfficeCache_ByReferenceCode : AsyncLookup<string, Office, Office>.FromQuery<OfficeCache>
{
    protected override string GetId(Office Input)
    {
        return Input.ReferenceCode;
    }
}

internal class DocumentSiteCache_BySiteId : AsyncLookup<string, DocumentSite, DocumentSite>.FromQuery<DocumentSiteCache>
{
    protected override string GetId(DocumentSite Input)
    {
        return Input.SiteId;
    }
}

/// <summary>
/// Keys cross-links by the PolymorphicReference they point at rather than by a string.
/// </summary>
internal class XLinkCache_ByItem : AsyncLookup<PolymorphicReference, XLink, XLink>.FromQuery<XLinkCache>
{
    protected override PolymorphicReference GetId(XLink Input)
    {
        return Input.Item;
    }
}

/// <summary>
/// Picklist items that survive the Null-category filter, which are the only items the by-category
/// grouping sees.
/// </summary>
internal class ValidPicklistItemCache : AsyncDictionary<string, PicklistItem>
{
    public required PicklistItemCache Cache { protected get; init; }

    protected override IAsyncEnumerable<PicklistItem> GetValuesAsync()
    {
        // Keeps an item only when the AsText().Equals test of the Null category id against the
        // item's category id is false.
        return Cache.SafeValues.Where(x =>
            !PicklistItemCategoryIds.Null.AsText().Equals([x.PicklistItemCategoryId])
        ).ToAsyncEnumerable();
    }
}

/// <summary>
/// Groups the valid picklist items by PicklistItemCategoryId so that each category can be pulled
/// out as one set.
/// </summary>
internal class PicklistItemCache_ByParentType : AsyncLookup<string, PicklistItem>
{
    public required ValidPicklistItemCache Cache { protected get; init; }

    protected override string GetId(PicklistItem Input)
    {
        return Input.PicklistItemCategoryId;
    }
    protected override IEqualityComparer<string> GetIdsComparer()
    {
        // With invariant case-insensitive comparison, ids such as "Title" and "TITLE" fall into
        // one group.
        return System.StringComparer.InvariantCultureIgnoreCase;
    }
    protected override IAsyncEnumerable<PicklistItem> GetValuesAsync()
    {
        // The ValidPicklistItemCache is itself the source, so Null-category items never reach any
        // group.
        return Cache;
    }
}

/// <summary>
/// Base for single-category picklist caches; each subclass passes one PicklistItemCategoryIds value
/// as ParentType.
/// </summary>
internal abstract class FilteredPicklistItemCache(string ParentType) : AsyncDictionary<string, PicklistItem>
{
    public string ParentType { get; } = ParentType;

    public required PicklistItemCache_ByParentType Cache { protected get; init; }

    protected override IAsyncEnumerable<PicklistItem> GetValuesAsync()
    {
        // Takes only the group whose key equals ParentType under the case-insensitive comparer,
        // and exposes it as an async sequence for this dictionary.
        return Cache.ByIds[ParentType].ToAsyncEnumerable();
    }
}

internal class TaskCategoryCache : FilteredPicklistItemCache
{
    public TaskCategoryCache() : base(PicklistItemCategoryIds.TaskCategory) { }
}

internal class DocTypeCache : FilteredPicklistItemCache
{
    public DocTypeCache() : base(PicklistItemCategoryIds.DocType) { }
}

internal class DocClassCache : FilteredPicklistItemCache
{
    public DocClassCache() : base(PicklistItemCategoryIds.DocClass) { }
}

internal class TitleCache : FilteredPicklistItemCache
{
    public TitleCache() : base(PicklistItemCategoryIds.Title) { }
}

internal class LocationCache : FilteredPicklistItemCache
{
    public LocationCache() : base(PicklistItemCategoryIds.Location) { }
}

internal class PracticeArea1Cache : FilteredPicklistItemCache
{
    public PracticeArea1Cache() : base(PicklistItemCategoryIds.PracticeArea1) { }
}

internal class PracticeArea2Cache : FilteredPicklistItemCache
{
    public PracticeArea2Cache() : base(PicklistItemCategoryIds.PracticeArea2) { }
}

internal class PracticeArea3Cache : FilteredPicklistItemCache
{
    public PracticeArea3Cache() : base(PicklistItemCategoryIds.PracticeArea3) { }
}

internal class MatterCategoryCache : FilteredPicklistItemCache
{
    public MatterCategoryCache() : base(PicklistItemCategoryIds.MatterCategory) { }
}

internal class TimeActivityTemplateCache : FilteredPicklistItemCache
{
    public TimeActivityTemplateCache() : base(PicklistItemCategoryIds.TimeActivityTemplate) { }
}

internal class ExpenseActivityTemplateCache : FilteredPicklistItemCache
{
    public ExpenseActivityTemplateCache() : base(PicklistItemCategoryIds.ExpenseActivityTemplate) { }
}

internal class CalendarEntryCategoryCache : FilteredPicklistItemCache
{
    public CalendarEntryCategoryCache() : base(PicklistItemCategoryIds.CalendarEntryCategory) { }
}
