/*
 * Static factory helpers that build filter request records by setting their properties through an
 * object initializer or a Create method, so callers can write short expressions such as Limit1()
 * or OrderBy_Name(). Several helpers fix a value for a more general one: Limit1 calls Limit with
 * 1, and the OrderBy helpers pass fixed field names to OrderBy_Field.
 */
using System.Collections.Immutable;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Utilities;

namespace CYNOVIA.Clio.Http.Operations;

public static class FilterRequests
{
    /// <summary>
    /// Yields the lowercase TrueString or FalseString values instead of bool.ToString(), which
    /// gives True or False; ForUserFilterRequestJson uses it to write for_user as text.
    /// </summary>
    public static string BoolString(this bool Value) => Value ? TrueString : FalseString;

    public static IgnoreRedirectFilterRequestJson Ignore_Redirect(bool Ignore_Redirect = true) =>
        new() { Ignore_Redirect = Ignore_Redirect };

    public static LimitFilterRequestJson Limit(long Limit) => new() { Limit = Limit };

    public static LimitFilterRequestJson Limit1() => Limit(1L);

    public static MatterIdFilterRequestJson MatterId(long Matter_Id) => new() { Matter_Id = Matter_Id };

    public static ContactIdFilterRequestJson ContactId(long Contact_Id) => new() { Contact_Id = Contact_Id };

    public static ConversationIdFilterRequestJson ConversationId(long Conversation_Id) =>
        new() { Conversation_Id = Conversation_Id };

    public static ExternalPropertyFilterRequestJson External_Property(string Name, string Value) => new()
    {
        Name = Name,
        Value = Value,
    };

    public static IdFilterRequestJson<TKey> Id<TKey>(TKey Id) => new() { Id = Id };

    public static EmailOnlyFilterRequestJson Email_Only(bool EmailOnly = true) =>
        EmailOnlyFilterRequestJson.Create(EmailOnly);

    /// <summary>
    /// new long[1] is zero-filled, so the resulting Ids list holds exactly one entry, 0.
    /// </summary>
    public static IdsFilterRequestJson<long> Exclude_All_Ids() => Ids<long>(new long[1]);

    public static IdsFilterRequestJson<TKey> Ids<TKey>(params TKey[] IDs) => Ids<TKey>(IDs.AsEnumerable());

    /// <summary>
    /// The collection expression copies the sequence into an ImmutableList when the record is
    /// created, so later changes to the source do not reach the filter; unlike Types, the input is
    /// not filtered first.
    /// </summary>
    public static IdsFilterRequestJson<TKey> Ids<TKey>(IEnumerable<TKey> IDs) => new()
    {
        Ids = [.. IDs],
    };

    public static IncludeDeletedFilterRequestJson Include_Deleted(bool Include_Deleted = true) =>
        new() { Include_Deleted = Include_Deleted };

    public static IncludeUncompletedFilterRequestJson Include_Uncompleted(bool Include_Uncompleted = true) =>
        new() { Include_Uncompleted = Include_Uncompleted };

    public static NameFilterRequestJson Query_Name(string Query) => new() { Query = Query };

    public static OrderByFilterRequestJson OrderBy_Custom(string Order) => new() { Order = Order };

    public static OrderByFieldFilterRequestJson OrderBy_Field(string Field, SortOrder Order = SortOrder.Ascending) =>
        new() { Field = Field, Order = Order };

    public static OrderByFieldFilterRequestJson OrderBy_Id(SortOrder Order = SortOrder.Ascending) =>
        OrderBy_Field("id", Order);

    public static OrderByFieldFilterRequestJson OrderBy_Name(SortOrder Order = SortOrder.Ascending) =>
        OrderBy_Field("name", Order);

    public static OrderByFieldFilterRequestJson OrderBy_Shared_At(SortOrder Order = SortOrder.Ascending) =>
        OrderBy_Field("shared_at", Order);

    public static PageTokenRequestJson Page_Token(string Token) => new() { Token = Token };

    /// <summary>
    /// The parent type picks the filter record: Contact gives a ContactId filter, Matter a MatterId
    /// filter and Folder a generic Parent_Id filter, so Parent_Id(42, Folder) yields a
    /// ParentIdFilterRequestJson&lt;long&gt; with Parent_Id 42; any other enum value throws
    /// NotImplementedException, and the return type is the shared base because the cases differ.
    /// </summary>
    public static FilterRequestJson Parent_Id(long ParentId, FileSystemEntryParentType ParentType) => ParentType switch
    {
        FileSystemEntryParentType.Contact => ContactId(ParentId),
        FileSystemEntryParentType.Matter => MatterId(ParentId),
        FileSystemEntryParentType.Folder => Parent_Id<long>(ParentId),
        _ => throw new NotImplementedException(),
    };

    public static ParentIdFilterRequestJson<TKey> Parent_Id<TKey>(TKey Parent_Id) => new() { Parent_Id = Parent_Id };

    public static TypeFilterRequestJson Type(string Type) => new() { Type = Type };

    public static TypesFilterRequestJson Types(params string[] Values) => Types(Values.AsEnumerable());

    /// <summary>
    /// Input passes through EmptyIfNull and WhereIsNotNull before being copied into the immutable
    /// list.
    /// </summary>
    public static TypesFilterRequestJson Types(IEnumerable<string> Values) => new()
    {
        Types = [.. Values.EmptyIfNull().WhereIsNotNull()],
    };

    /// <summary>
    /// Accepts null, which is stored as is.
    /// </summary>
    public static UpdatedSinceFilterRequestJson Updated_Since(DateTimeOffset? Updated_Since) =>
        new() { Updated_Since = Updated_Since };

    public static ArchivedFilterRequestJson Archived(bool Value) => ArchivedFilterRequestJson.Create(Value);

    public static ForUserFilterRequestJson ForUser(bool Value) => ForUserFilterRequestJson.Create(Value);

    public static string TrueString { get; } = "true";

    public static string FalseString { get; } = "false";
}
