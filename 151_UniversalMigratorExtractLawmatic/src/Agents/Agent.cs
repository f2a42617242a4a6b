/*
 * Base class for the Lawmatics extract agents, plus one extension class. Derived agents use its
 * helpers to build view links from the default API client, rebuild folder paths from a folder
 * cache, make type-prefixed record ids, and map a record's parent link to an id and packet table.
 * It also turns a record's custom field values into packet frames. The helper class copies created
 * and updated times from the source JSON onto a frame.
 */
namespace UniversalMigrator.Extract.Lawmatics.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;
using System.Collections.Immutable;
using System.Data;
using System.Text.Json;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
        where TOptions : class
{
    /// <summary>
    /// Must be set when the agent is created; only the agent and its subclasses can read it.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected static string Serialize<T>(T Content) => ApiClientSerializer.Instance.Serialize(Content);

    protected string GetViewUri(object? Input)
    {
        // With no default client the link stays an empty string rather than null.
        string result = "";

        if (ApiClients.DefaultClient is { } client)
        {
            result = client.GetViewUri(Input);
        }

        return result;
    }

    /// <summary>
    /// Gives the cached folder names from root to leaf, as ordered by GetFolderStack, to
    /// JoinFolderName; a folder with no attributes adds a null name.
    /// </summary>
    protected static string? GetFolderPath(DocumentFolderApiCache Cache, string? DocumentFolderId)
    {
        return GetFolderStack(Cache, DocumentFolderId)
               .Select(x => x.Attributes?.Name)
               .JoinFolderName();
    }

    /// <summary>
    /// Walks up from the given folder through its parent links, and AddFirst puts the top-level
    /// folder first. For folder C with parent B and B with parent A, the result is A, B, C.
    /// </summary>
    protected static LinkedList<DocumentFolderJson> GetFolderStack(DocumentFolderApiCache Cache, string? DocumentFolderId)
    {
        LinkedList<DocumentFolderJson> result = [];

        var id = DocumentFolderId;
        // The walk stops at a null or blank id, or at an id not in the cache, so an unknown parent
        // ends the path there.
        while (id is not null and var exec_id
               && exec_id.IsNotBlank()
               && Cache.ById.TryGetValue(exec_id, null) is { } folder)
        {
            result.AddFirst(folder);

            id = folder?.Relationships?.Parent_Folder?.Data?.Id;
        }

        return result;
    }

    protected static string GetId<T>(DataJson<T>? Parent)
            where T : JsonBase
    {
        return GetId(Parent?.Data);
    }

    protected static string GetId(JsonBase? Parent)
    {
        return GetId(Parent?.Id, Parent?.Type);
    }

    /// <summary>
    /// Every other GetId and GetParentId overload comes here, so ids are prefixed with the text of
    /// the type in one way everywhere.
    /// </summary>
    protected static string GetId(string? Id, JsonType? Type)
    {
        return Frame.PrefixId($"{Type}", Id);
    }

    protected static (string, string) GetParentId<T>(DataJson<T>? Parent)
            where T : JsonBase
    {
        return GetParentId(Parent?.Data);
    }

    protected static (string, string) GetParentId(JsonBase? Parent)
    {
        return GetParentId(Parent?.Id, Parent?.Type);
    }

    protected static (string, string) GetParentId(string? Id, JsonType? Type)
    {
        // A link names its record by a type of its own ("Contacts" for the owner of an e-mail
        // address, "Person" for that of an address, "ContactPaperwork" for that of paperwork), so
        // the id takes the type of the stored record it names, and the type becomes the packet
        // table of that record: the parent link points at a stored contact, matter, user or
        // matter stage; any other type keeps its own name.
        (JsonType? record, string type) = Type switch
        {
            JsonType.Contact or
            JsonType.Contacts or
            JsonType.Person or
            JsonType.ContactPaperwork or
            JsonType.ContactCustom_Fields
                => (JsonType.Contact, MigrationDbContextTables.ContactPacket),
            JsonType.Company or
            JsonType.Companies
                => (JsonType.Company, MigrationDbContextTables.ContactPacket),
            JsonType.Matter or
            JsonType.matters or
            JsonType.LeadsPaperwork or
            JsonType.Leads_Custom_Fields
                => (JsonType.Matter, MigrationDbContextTables.MatterPacket),
            JsonType.Users_Custom_Fields
                => (JsonType.User, MigrationDbContextTables.UserPacket),
            JsonType.Matter_StagesPaperwork
                => (JsonType.Stage, MigrationDbContextTables.MatterStagePacket),
            _ => (Type, $"{Type}")
        };

        return (GetId(Id, record), type);
    }

    /// <summary>
    /// Yields one frame per non-blank value, and a multi-picklist yields one frame per item. Each
    /// frame is linked to the parent record and to its field definition by the field's id.
    /// </summary>
    public static async IAsyncEnumerable<Frame> GetCustomFieldValuesAsync(JsonBase? Parent, ImmutableDictionary<string, CustomFieldValueJson?>? Values)
    {
        (string parentID, string parentType) = GetParentId(Parent);

        foreach (var value in Values?.Values.EmptyIfNull() ?? [])
        {
            // Currency values are divided by 100, so 12345 becomes "123.45" in the current
            // culture's format. Any value type not listed here yields no frames.
            string?[] values = value switch
            {
                CurrencyCustomFieldValueJson v => [$"{v.Value / 100D}"],
                IntegerCustomFieldValueJson v => [$"{v.Value}"],
                BooleanCustomFieldValueJson v => [$"{v.Value}"],
                TextCustomFieldValueJson v => [v.Value ?? ""],
                StringCustomFieldValueJson v => [v.Value ?? ""],
                DateCustomFieldValueJson v => [$"{v.Value}"],
                DateTimeCustomFieldValueJson v => [$"{v.Value}"],
                TimeCustomFieldValueJson v => [$"{v.Value}"],
                ListCustomFieldValueJson v => [v.Value ?? ""],
                LookupCustomFieldValueJson v => [v.Value ?? ""],
                MultiPicklistCustomFieldValueJson v => [.. v.Value.EmptyIfNull().Select(x => x ?? "")],
                _ => []
            };

            // Indexes are counted after blanks are removed, so picklist items "a", "", "b" get
            // indexes 0 and 1.
            foreach ((int index, string? item) in values.WhereIsNotBlank().ToArray().WithIndexes())
            {
                // The id joins the parent id, the field id and the index, so the items of one
                // field on one record stay distinct.
                var entry =
                        new Frame<CustomFieldValuePacket>
                        {
                            Original =
                            {
                                Id = new[] { parentID, value.Id, $"{index}" }.AggregateId(),
                                Value = item,
                                Parent = PolymorphicIds.From(parentID, parentType),
                                CustomFieldDefinition = { Id = GetId(value.Id, JsonType.Custom_Field) },
                            },
                        }
                        .CreateIfValid();

                // CreateIfValid gives null for a packet that does not pass its checks, and such a
                // value is skipped.
                if (entry is not null)
                {
                    yield return entry;
                }
            }
        }
    }
}

internal static class AgentHelpers
{
    public static Frame<T> WithMeta<
                                                   T, TAttributes, TRelationships
                                           >(this Frame<T>? This, params JsonBase<TAttributes, TRelationships>?[]? Values)
            where T : Packet, new()
            where TAttributes : JsonAttributes
            where TRelationships : JsonLinks
    {
        // Only the first non-null value is used for the timestamps; with none, the frame comes
        // back unchanged.
        var value = Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault();

        return WithMeta(This, value);
    }

    public static Frame<T> WithMeta<
                                                   T, TAttributes, TRelationships
                                           >(this Frame<T>? This, JsonBase<TAttributes, TRelationships>? Value)
            where T : Packet, new()
            where TAttributes : JsonAttributes
            where TRelationships : JsonLinks
    {
        // Both times are copied together, and a null attribute block sets both to null.
        if (This is not null
            && Value is not null)
        {
            This.Original.Created.At = Value.Attributes?.Created_At;
            This.Original.Updated.At = Value.Attributes?.Updated_At;
        }

        // The same frame is returned to allow chaining, including a null one, which is passed
        // through as is.
        return This!;
    }
}
