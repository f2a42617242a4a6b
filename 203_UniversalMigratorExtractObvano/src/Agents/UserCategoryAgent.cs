/*
 * Turns each user role record into a user category packet, but only when the user category include
 * is enabled. ConvertItemAsync yields at most one object per input, so a disabled include yields
 * nothing.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.ExtractProvider;

namespace UniversalMigrator.Extract.Obvano.Agents;

internal class UserCategoryAgent : Agent<UserRoleJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory
    {
        protected get;
        init;
    }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserRoleJson Input, QueryExtractorInputContext InputContext)
    {
        // The Id is formatted into a string, which becomes the packet's Id.
        var Packet = $"{Input.Id}";

        if (Include_UserCategory.IsEnabled(false))
        {
            // Null names and descriptions become empty strings, and the whole input is serialized
            // as the source content.
            Frame<UserCategoryPacket> UserCategory = new()
            {
                Original =
                {
                    Id = Packet,
                    Subject = Input.Name ?? "",
                    Description = Input.Description ?? ""
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return UserCategory.Create();
        }
    }
}
