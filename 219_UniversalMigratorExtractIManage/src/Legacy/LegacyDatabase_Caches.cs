/*
 * Typed caches over the legacy database: keyed dictionaries for folders, users, user categories,
 * document files, servers and file types, a flat array of captions, and two lookups that regroup
 * the CaptionCache entries by the key each one's GetId returns.
 */
using System.Collections.Immutable;
using Microsoft.Extensions.Caching.Memory;

namespace UniversalMigrator.Extract.IManage.Legacy;

internal class FolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolder>;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>;

internal class UserCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, string, UserCategory>;

internal class DocumentFileCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFile>;

internal class DocumentServerCache : LegacyDatabaseDictionary<LegacyDatabase, string, DocumentServer>;

internal class FileTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, FileType>;

internal class CaptionCache : LegacyDatabaseArray<LegacyDatabase, Caption>;

internal class CaptionCache_ByKind : AsyncLookup<CaptionKind, Caption, Caption>.FromQuery<CaptionCache>
{
    protected override CaptionKind GetId(Caption Input) => Input.Kind;
}

/// <summary>
/// Keys on both kind and language id, so captions of one kind in different languages land under
/// separate keys.
/// </summary>
internal class CaptionCache_ByKind_ByLanguageId : AsyncLookup<(CaptionKind Kind, long LanguageId), Caption, Caption>.FromQuery<CaptionCache>
{
    protected override (CaptionKind Kind, long LanguageId) GetId(Caption Input) => (Input.Kind, Input.LanguageId);
}
