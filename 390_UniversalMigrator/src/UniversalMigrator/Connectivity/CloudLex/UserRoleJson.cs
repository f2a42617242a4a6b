/*
 * Models user roles as id/name records and fetches them from an endpoint that returns a JSON
 * object mapping ids to names.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CloudLex;

public record UserRoleJson : JsonRecord<long>
{
    public string? Name { get; init; }

    /// <summary>
    /// Appends Name after the base debugger display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public class UserRoleEndpoint : Endpoint<UserRoleJson>
{
    public async Task<ImmutableArray<UserRoleJson>?> GetAsync(CancellationToken Token = default)
    {
        ImmutableArray<UserRoleJson>? ret = null;
        var url = ApiClient.Shard.ApiHost1.AbsoluteUri("", null);
        // If the JSON call yields null, the method returns null rather than an empty array.
        if (await GetJsonAsync<Dictionary<long, string>>(ApiClient.DefaultSender, url, Token) is { } res)
            ret = ImmutableCollectionsMarshal.AsImmutableArray(res.Select(x => new UserRoleJson { Id = x.Key, Name = x.Value }).ToArray());
        return ret;
    }
}
