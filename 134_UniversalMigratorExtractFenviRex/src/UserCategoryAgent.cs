/*
 * Turns role records from a role query into user-category packet frames, but only when the
 * user-category include flag is enabled. GetItemsAsync supplies the roles and ConvertItemAsync
 * maps them one at a time.
 */
using System.Collections.Immutable;
using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;
using Framework.Extensions.Threading;
using UniversalMigrator.Agents;

internal class UserCategoryAgent : Agent<RoleJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }
    public required RoleApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleJson Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";
        // When the flag is off, the iterator yields nothing, so the role produces no output at
        // all.
        if (FlagOptions.IsEnabled(Include_UserCategory, false))
        {
            // A null name or description becomes an empty string, and the whole input role is
            // serialized into Source.Content.
            yield return new Frame<UserCategoryPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Name ?? string.Empty,
                    Description = Input.Description ?? string.Empty,
                    Created =
                    {
                        At = Input.CreatedTimestamp
                    },
                    Updated =
                    {
                        At = Input.ModifiedTimestamp
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }
    }

    /// <summary>
    /// The query is returned directly as the sequence, so Token is not passed on to it.
    /// </summary>
    protected override IAsyncEnumerable<RoleJson> GetItemsAsync(CancellationToken Token) => Cache;
}
