/*
 * Keeps in-memory copies of legacy document tables so extract agents can look rows up by document
 * number without querying again. Each dictionary class is paired with a lookup class whose GetId
 * picks the key its rows are grouped under. The folder flags go one step further, into a frozen
 * set of document numbers. ParentFolderCache and UsedMatterIdCache read their rows through
 * LegacyDb in InitializeAsync and replace empty starting collections, so lookups made before that
 * find nothing.
 */
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Extract.EDocs.Legacy;

namespace UniversalMigrator.Extract.EDocs.Agents;

abstract class Cache : AsyncInitializer
{
    public required LegacyDatabase LegacyDb { protected get; init; }
}

class DocumentContentCache : LegacyDatabaseDictionary<LegacyDatabase,long, DocumentContent> { }

class DocumentContentCache_ByDocNumber : AsyncLookup<long, DocumentContent, DocumentContent>.FromQuery<DocumentContentCache>
{
    /// <summary>
    /// Groups content rows under their own document number.
    /// </summary>
    protected override long GetId(DocumentContent Input) => Input.DocNumber;
}

class DocumentFileVersionCache : LegacyDatabaseDictionary<LegacyDatabase,long, DocumentFileVersion> { }

class DocumentFileVersionCache_ByDocNumber : AsyncLookup<long, DocumentFileVersion, DocumentFileVersion>.FromQuery<DocumentFileVersionCache>
{
    protected override long GetId(DocumentFileVersion Input) => Input.DocNumber;
}

class DocumentFileVersionPathCache : LegacyDatabaseDictionary<LegacyDatabase, (long ParentDocNumber, long DocNumber),DocumentFileVersionPath> { }

class DocumentContentIsFolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentContentIsFolder> { }

class DocumentContentIsFolderCache_ByDocNumber : AsyncLookup<long, DocumentContentIsFolder, DocumentContentIsFolder>.FromQuery<DocumentContentIsFolderCache>
{
    protected override long GetId(DocumentContentIsFolder Input) => Input.DocNumber;
}

class DocumentContentIsFolderCache_ByDocNumber_AsSet : AsyncValue<FrozenSet<long>> {
    /// <summary>
    /// Must be filled before GetValueAsync runs, because the set is built from its ByIds keys at
    /// that moment.
    /// </summary>
    public required DocumentContentIsFolderCache_ByDocNumber Cache { protected get; init; }

    protected override async Task<FrozenSet<long>> GetValueAsync() =>
        Cache.ByIds.Select(x => x.Key).ToFrozenSet();
}

static class DocumentContentIsFolderCache_ByDocNumber_AsSet_Extensions
{
    /// <summary>
    /// Returns false when the set has no value yet or DocNumber is null, so unloaded or missing
    /// numbers read as not a folder.
    /// </summary>
    public static bool IsFolder(this DocumentContentIsFolderCache_ByDocNumber_AsSet This, long? DocNumber) => This.Value is { } Set && DocNumber is { } x && Set.Contains(x);
}

class FileTypeCache : LegacyDatabaseDictionary<LegacyDatabase,long, FileType> { }

class DocumentFolderItemCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolderItem> { }

class DocumentFolderItemCache_ByChildDocNumber : AsyncLookup<long, DocumentFolderItem, DocumentFolderItem>.FromQuery<DocumentFolderItemCache>
{
    protected override long GetId(DocumentFolderItem Input) => Input.ChildDocumentNumber;
}

class ParentFolderCache : Cache
{
    /// <summary>
    /// Starts empty, so ParentDocNumber returns null instead of failing if it is called before
    /// InitializeAsync.
    /// </summary>
    public ImmutableDictionary<long, long> ChildDocNumberToParentDocId { get; private set; } = ImmutableDictionary<long, long>.Empty;

    public long? ParentDocNumber(long ChildDocNumber) =>
        ChildDocNumberToParentDocId.TryGetValue(ChildDocNumber, out long x) ? x : null;

    protected override async Task InitializeAsync()
    {
        List<DocumentFolderItem> y = await LegacyDb.ListAsync<DocumentFolderItem>().ToListAsync();

        // A child listed under several parents keeps only the parent from its first row. For
        // example, rows (child 7, parent 3) then (child 7, parent 5) give 7→3. Grouping first also
        // avoids the duplicate-key error ToImmutableDictionary would raise.
        ChildDocNumberToParentDocId = y.GroupBy(x => x.ChildDocumentNumber)
                                       .ToImmutableDictionary(x => x.Key,
                                                              x => x.First().ParentDocumentNumber);
    }
}

class UsedMatterIdCache : Cache
{
    public ImmutableHashSet<long> UsedMatterIds { get; private set; } = [];

    protected override async Task InitializeAsync() =>
        UsedMatterIds = (await LegacyDb.ListAsync<UsedMatterIdReference>().Select(x => x.Id).ToListAsync()).ToImmutableHashSet();
}
