/*
 * Declares the JSON shapes and endpoint classes for part of a remote API. Task entries have
 * separate shapes for a single fetch and for list results. Conversation messages are read one page
 * at a time using continuation tokens. The current user is resolved in two steps: a "Me" request
 * supplies an id, and a normal get by that id returns the full user.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik;

/// <summary>
/// This single-fetch shape also carries Notes and CompletedDate, which the list shape below does
/// not have.
/// </summary>
public record TaskEntryGetJson : JsonRecord<string>
{
    public JsonRecord<string>? Case { get; init; }

    public JsonRecord<string>? CompletedBy { get; init; }

    public JsonRecord<string>? StaffAssigned { get; init; }

    public JsonRecord<string>? StaffCreated { get; init; }

    public JsonRecord<string>? StaffModified { get; init; }

    public long Status { get; init; }

    public string? TaskName { get; init; }

    public string? Description { get; init; }

    public string? Notes { get; init; }

    public DateTimeOffset? CompletedDate { get; init; }

    public DateTimeOffset DateCreated { get; init; }

    public DateTimeOffset DateModified { get; init; }
}

public record TaskEntryListJson : JsonRecord<string>
{
    public JsonRecord<string>? Case { get; init; }

    public JsonRecord<string>? StaffAssigned { get; init; }

    public JsonRecord<string>? StaffCreated { get; init; }

    public JsonRecord<string>? StaffModified { get; init; }

    public JsonRecord<string>? CompletedBy { get; init; }

    public long Status { get; init; }

    public string? TaskName { get; init; }

    public string? Description { get; init; }

    public DateTimeOffset DateCreated { get; init; }

    public DateTimeOffset DateModified { get; init; }
}

/// <summary>
/// Both type arguments are the same message item type, so this endpoint has no separate detail
/// shape.
/// </summary>
public class TextMessageEndpoint : Endpoint<ConversationItemListJson, ConversationItemListJson>
{
    /// <summary>
    /// This must be set when the object is created, because ListUriFragment builds the request path
    /// from it.
    /// </summary>
    public required string ConversationId { get; init; }

    protected override string ListUriFragment()
    {
        return "ValravikV1/Conversations/" + ConversationId + "/Messages";
    }

    /// <summary>
    /// Pages come from GetPageWalker, and AsItems yields their items one at a time as a single
    /// stream.
    /// </summary>
    public override IAsyncEnumerable<ConversationItemListJson> ListAsync(CancellationToken Token)
    {
        return GetPageWalker().AsItems(Token);
    }

    /// <summary>
    /// The base walker factory receives GetPageAsync as its page fetcher.
    /// </summary>
    public LinearCursorWalker<string, ConversationItemListJson> GetPageWalker()
    {
        return GetPageWalker(GetPageAsync);
    }

    /// <summary>
    /// Each call fetches one page for the given continuation value, always using the path from
    /// ListUriFragment.
    /// </summary>
    public Task<ContinuationResponseJson<ConversationItemListJson>> GetPageAsync(string? Continuation, CancellationToken Token = default(CancellationToken))
    {
        return GetContinuationPageAsync<ConversationItemListJson>(null, ListUriFragment(), Continuation, Token);
    }
}

public class UserEndpoint : Endpoint<UserGetJson, UserListJson>
{
    protected override string ListUriFragment()
    {
        return "ValravikV1/Users";
    }

    /// <summary>
    /// This makes two requests. If the "Me" response is null, GetAsync receives a null id.
    /// </summary>
    public async Task<UserGetJson?> GetCurrentUserAsync(CancellationToken Token = default(CancellationToken))
    {
        var MeUri = AbsoluteUri("ValravikV1/Me");
        var Me = await this.GetJsonAsync<UserMeJson>(null, MeUri, Token)
            .DefaultAwait();
        return await GetAsync(Me?.Id, Token)
            .DefaultAwait();
    }
}

public record ContinuationResponseJson : JsonRecord
{
    public string? ContinuationToken { get; init; }
}

/// <summary>
/// Results is nullable, so a missing array stays distinct from an empty one.
/// </summary>
public record ContinuationResponseJson<T> : ContinuationResponseJson
{
    public ImmutableArray<T>? Results { get; init; }
}

public record ActivityCodeJson : MiniDirectoryEntryJson
{
    public string? Description { get; init; }

    public string? UtbmsCode { get; init; }
}

public record CustomFieldDefinitionJson : JsonRecord<string>
{
    /// <summary>
    /// The debugger display adds Title after whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Title);
    }

    public string? Title { get; init; }

    public CustomFieldDefinitionJsonTypeControl TypeControl { get; init; }
}
