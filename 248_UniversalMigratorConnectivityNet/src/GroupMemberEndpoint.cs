/*
 * Changes group membership by reading and rewriting it through the repository API. ListAsync
 * fetches the current members with an authenticated GET. AddAsync and RemoveAsync read that list,
 * compute the new member set and hand it to SetAsync. SetAsync loads the whole group through
 * ApiClient.Group, replaces its Members with the requested ids and sends it back as an update, so
 * every change rewrites the full member list.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class GroupMemberEndpoint
       : Endpoint
{
    public GroupMemberEndpoint(ApiClient Client)
      : base(Client)
    {
    }
    
    public async Task<ImmutableArray<GroupJsonMember>?> ListAsync(ListGroupMemberRequest Request, CancellationToken Token = default)
    {
        // The URL is built on the shard's API host. The result type is nullable, so the member
        // list may come back null.
        var url = ApiClient.Application.Shard.ApiHost
                           .AbsoluteUri($"v2/repositories/{Request.RepositoryId}/groups/{Request.GroupId}/members");
        var message = ApiClient.AuthenticatedBuilder
                               .HttpGet()
                               .Uri(url);
        return await ApiClient.AcceptJsonAsync<ImmutableArray<GroupJsonMember>?>(ApiClient.DefaultSender, message, Token).DefaultAwait();
    }
    
    public async Task<GroupJson> AddAsync(AddGroupMemberRequest Input, CancellationToken Token = default)
    {
        var request = new ListGroupMemberRequest
                      {
                          GroupId      = Input.GroupId,
                          RepositoryId = Input.RepositoryId,
                      };
        
        var existing = await ListAsync(request, Token).DefaultAwait();

        var existingUserIds = new HashSet<string>();
        // The set removes duplicates, so existing {a, b} plus requested {b, c} gives {a, b, c}.
        // The set's order need not match either source list.
        existingUserIds.Add(existing
                             .EmptyIfNull()
                             .Select(x =>x.Id));
        
        existingUserIds.Add(Input.UserIds.EmptyIfNull());
        var userIds = existingUserIds;
        var updateRequest = new SetGroupMemberRequest()
                      {
                          RepositoryId = Input.RepositoryId,
                          GroupId      = Input.GroupId,
                          UserIds      = userIds.ToImmutableArray(),
                      };
        
        // An update is sent even when none of the requested ids is new.
        var result = await SetAsync(updateRequest, Token).DefaultAwait();
        return result;
    }
    
    public async Task<GroupJson> RemoveAsync(RemoveGroupMemberRequest Input, CancellationToken Token = default)
    {
        var request = new ListGroupMemberRequest
                      {
                          GroupId      = Input.GroupId,
                          RepositoryId = Input.RepositoryId,
                      };
        
        
        var existing = await ListAsync(request, Token).DefaultAwait();

        var existingUserids = new HashSet<string>();
        existingUserids.Add(existing
                            .EmptyIfNull()
                            .Select(x =>x.Id));
        
        // Ids that are not members are ignored: existing {a, b, c} minus requested {b, x} leaves
        // {a, c}.
        existingUserids.ExceptWith(Input.UserIds.EmptyIfNull());
        var remainingUserIds = existingUserids;

        var updateRequest = new SetGroupMemberRequest()
        {
            RepositoryId = Input.RepositoryId,
            GroupId      = Input.GroupId,
            UserIds      = remainingUserIds.ToImmutableArray(),
        };

        var result = await SetAsync(updateRequest, Token).DefaultAwait();
        
        return result;
    }
    
    public async Task<GroupJson> SetAsync(SetGroupMemberRequest Input, CancellationToken Token = default)
    {
        GroupJson? ret = null;
        var get = new GroupGetRequest()
                  {
                      RepositoryId = Input.RepositoryId,
                      GroupId      = Input.GroupId,
                  };
        var group = await ApiClient.Group.GetAsync(get, Token).DefaultAwait();
        // When the group is not found, no update is sent and null is returned despite the
        // non-nullable result type.
        if(group is not null)
        {
            // Members become records holding only Id, and they replace the previous list rather
            // than being merged into it.
            var update = group with
                         {
                             Members = Input.UserIds.EmptyIfNull()
                                            .Select(x => new GroupJsonMember {Id = x})
                                            .ToImmutableArray(),
                         };
            var request = new GroupUpdateRequest
                          {
                              RepositoryId = Input.RepositoryId,
                              Data         = update,
                          };

            ret = await ApiClient.Group.UpdateAsync(request, Token).DefaultAwait();
        }

        return ret!;
    }
}

public record AddGroupMemberRequest
    : RepositoryIdRequest
{
    /// <summary>
    /// The caller must set this; the null! default only silences the compiler.
    /// </summary>
    public string GroupId { get; init; } = null!;
    
    /// <summary>
    /// AddAsync treats a null value as an empty list.
    /// </summary>
    public ImmutableArray<string>? UserIds { get; init; }
}

public record RemoveGroupMemberRequest
    : RepositoryIdRequest
{
    public string GroupId { get; init; } = null!;
    
    public ImmutableArray<string>? UserIds { get; init; }
}

public record SetGroupMemberRequest
    : RepositoryIdRequest
{
    public string GroupId { get; init; } = null!;
    
    public ImmutableArray<string>? UserIds { get; init; }
}

public record ListGroupMemberRequest
    : RepositoryIdRequest
{
    public string GroupId { get; init; } = null!;
}
