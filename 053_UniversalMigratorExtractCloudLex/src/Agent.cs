/*
 * Shared base for CloudLex extract agents: it routes each item to a subclass converter only when a
 * default API client is present, and gives the subclasses helpers to turn raw CloudLex values into
 * migration records. Those helpers build prefixed record ids from nullable numeric ids, convert
 * Unix-second dates, assemble document folder paths from cached categories and folders, and
 * serialize content to JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Supplies the default API client for conversion and for view URLs; when its DefaultClient is
    /// null, items convert to nothing and view URLs fall back to UnknownId.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Subclasses implement conversion here and receive the default client, which is never null.
    /// </summary>
    protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, ApiClient ApiClient);

    /// <summary>
    /// Sealed so that every subclass goes through the client check. Without a default client, the
    /// result is an empty sequence and the item produces no output.
    /// </summary>
    protected override sealed IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        var _Result = AsyncEnumerable.Empty<object>();
        if (ApiClients.DefaultClient is { } _ApiClient)
            _Result = ConvertItemAsync(Input, InputContext, _ApiClient);
        return _Result;
    }

    protected string GetViewUrl(object Input)
    {
        var _Result = UnknownId;
        if (ApiClients.DefaultClient is { } _ApiClient)
            _Result = _ApiClient.GetViewUrl(Input);
        return _Result;
    }

    /// <summary>
    /// The first id that has a value above zero wins. For example, GetMatterId(null, 0, 42, 7)
    /// gives PrefixId(MatterPacket, 42). If no id is positive, or the list is empty, the result is
    /// UnknownId.
    /// </summary>
    protected static string GetId(string Type, params IEnumerable<long?> Ids)
    {
        var _Result = UnknownId;
        foreach (var _Id in Ids)
            if (_Id.HasValue && _Id.Value > 0)
            {
                _Result = Frame.PrefixId(Type, _Id);
                break;
            }
        return _Result;
    }

    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.Fragile;
    }

    protected static string GetDocumentFolderId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.DocumentFolder, Id); }
    protected static string GetDocumentFileId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.FilePacket, Id); }
    protected static string GetDocumentCategoryId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.DocumentCategory, Id); }
    protected static string GetUserRoleId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.Role, Id); }
    protected static string GetTaskEntryId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.TaskEntries, Id); }
    protected static string GetCommunicationId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.FirmCall, Id); }
    protected static string GetContactId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.ContactPacket, Id); }
    protected static string GetMatterId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.MatterPacket, Id); }
    /// <summary>
    /// Unlike GetId, only a null Id yields UnknownId, so zero is accepted. The matter id is added
    /// as a string, and a null MatterId becomes an empty string.
    /// </summary>
    protected static string GetMatterNoteId(long? Id, long? MatterId)
    {
        var _Result = UnknownId;
        if (Id != null)
            _Result = Frame.PrefixId(MigrationDbContextTables.FirmCallMatterNoteMap, Id, $"{MatterId}");
        return _Result;
    }
    protected static string GetPracticeArea1Id(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.AssociationPracticeArea1Packet, Id); }
    protected static string GetPracticeArea2Id(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.AssociationPracticeArea2Packet, Id); }
    protected static string GetMatterStage1Id(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.AssociationMatterStage1Packet, Id); }
    protected static string GetMatterStage2Id(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.AssociationMatterStage2Packet, Id); }
    protected static string GetUserId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.AssociationUserPacket, Id); }
    protected static string GetCalendarEntryCategoryId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.CalEntryCat, Id); }
    protected static string GetCalendarEntryId(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.CalendarEntries, Id); }
    protected static string GetTaskEntryCategory1Id(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.TaskEntriesCategory_1, Id); }
    protected static string GetTaskEntryCategory2Id(params IEnumerable<long?> Id) { return GetId(MigrationDbContextTables.TaskEntriesCategory_2, Id); }

    /// <summary>
    /// Reads the value as Unix seconds, so 86400 becomes 1970-01-02 00:00 UTC. Null, zero or
    /// negative values give null.
    /// </summary>
    protected static DateTimeOffset? GetDate(long? Date)
    {
        DateTimeOffset? _Result = null;
        if (Date != null && Date.Value > 0)
            _Result = DateTimeOffset.FromUnixTimeSeconds(Date.Value);
        return _Result;
    }


    protected static string GetFolderPath(long? CategoryId, long? FolderId, DocumentCategoryApiCache Categories, DocumentFolderApiCache Folders)
    {
        var _Folders = new LinkedList<string>();
        var _ParentFolderIds = new HashSet<long>();
        // Walks from the given folder up through Parent_Id links. AddFirst puts the topmost
        // ancestor at the head: starting at folder B under root A gives A, B.
        for (var _ParentFolder = Folders.ById.TryGetValue(FolderId); _ParentFolder != null; _ParentFolder = Folders.ById.TryGetValue(_ParentFolder.Parent_Id))
        {
            // A folder id seen twice means the parent chain loops, so the walk stops rather than
            // running forever.
            if (!_ParentFolderIds.Add(_ParentFolder.Id))
                break;
            _Folders.AddFirst(_ParentFolder.Folder_Name);
        }
        {
            // The category name goes above all folders, so category Medical with folders A and B
            // joins as Medical, A, B. A missing category adds nothing.
            if (Categories.ById.TryGetValue(CategoryId) is { } _Category)
                _Folders.AddFirst(_Category.Doc_Category_Name);
        }

        return FolderNames.JoinFolderName(_Folders);
    }

    /// <summary>
    /// A null sequence gives an empty array. Null and zero ids are dropped, and duplicates are
    /// removed before each id is prefixed.
    /// </summary>
    protected static ImmutableArray<string> GetContactIds(IEnumerable<long?> Contacts)
    {
        return Contacts.EmptyIfNull()
            .WhereIsNotNull()
            .Where(x => x != 0L)
            .Distinct().Select(x => GetContactId(x)).ToImmutableArray();
    }

    /// <summary>
    /// A null array or null entries turn into no ids, through the null handling of the overload
    /// above.
    /// </summary>
    protected static ImmutableArray<string> GetContactIds(ImmutableArray<ContactRefJson>? Contacts)
    {
        return GetContactIds(Contacts?.Select(x => x?.Id));
    }

    /// <summary>
    /// convert a dataset to string
    /// </summary>
    protected static string Serialize<T>(T Content)
    {
        return StaticJsonSerializer<CustomJsonSerializer>.Instance.Serialize(Content);
    }
}
