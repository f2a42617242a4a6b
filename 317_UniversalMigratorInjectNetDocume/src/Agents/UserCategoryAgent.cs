/*
 * Ensures that a group named after the packet's subject exists in the scoped repository, with a
 * group type derived from the packet's user kind. External users map to Personal groups and every
 * other kind maps to Internal. The agent lists the repository's groups and takes the first one
 * whose name matches. It throws if that group's type conflicts, and otherwise reuses it. When no
 * group matches, it adds one with no members.
 */
namespace UniversalMigrator.Inject.NetDocuments.Agents;

using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

internal class UserCategoryAgent : Agent<UserCategoryPacket, GroupJson, Include_UserCategory>
{
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;
    protected override async Task<GroupJson> InjectItemAsync(Frame<UserCategoryPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        // Without a scope value, nothing is checked or created and the method returns null.
        if (this.Scope.Value is { } scope)
        {
            string? Account_Kind = Input.Final.Kind;
            this.StorageAccess.AssertIfInvalid(Input, x => x.Final.Kind, UserPacketKind.Internal, UserPacketKind.External);
            var Is_External = false;
            if (Account_Kind == UserPacketKind.External)
            {
                Is_External = true;
            }
            else
            {
                // Any kind other than External, including null, is normalised to Internal, so the
                // error message at the mismatch check reports "Internal".
                Account_Kind = UserPacketKind.Internal;
            }
            var Group_Type = Is_External ? GroupJsonGroupType.Personal : GroupJsonGroupType.Internal;
            var Group_Name = Input.Final.Subject;
            if (Group_Name.IsBlank()) { throw FrameExceptions.MissingValue(Input.Final.Subject, nameof(Group_Name)); }
            Context.Logger.Information("Checking User Group");
            // Names must match exactly. If several groups share the name, only the first returned
            // is considered.
            var Group = (await AgentContext.ApiClient.Group.ListAsync(new GroupListRequest
            {
                RepositoryId = scope.RepositoryId
            }).DefaultAwait())
            .EmptyIfNull()
            .Where(x => (x.Group?.Name).AsText().Equals(Group_Name))
            .FirstOrDefault();
            if (Group is not null)
            {
                Context.Logger.Information("User Group Exists");
                // A matching entry whose Group is null has a null Type, so it also fails this
                // check and is reported as the non-personal kind.
                if (Group.Group?.Type != Group_Type)
                {
                    var Existing_Kind = Group.Group?.Type == GroupJsonGroupType.Personal ? AgentHelpers.GetUserPacketKind(true) : AgentHelpers.GetUserPacketKind(false);
                    throw new InvalidDataException($"A Group already exists named with user type '{Existing_Kind}', does not match '{Account_Kind}'.");
                }
            }
            else
            {
                Context.Logger.Information("User Group Missing");
            }
            if (Group is null)
            {
                Context.Logger.Information("User Group Injecting");
                Group = await AgentContext.ApiClient.Group.AddAsync(new GroupAddRequest
                {
                    RepositoryId = scope.RepositoryId,
                    Data = new GroupJson()
                    {
                        Group = new GroupJsonGroup()
                        {
                            Name = Group_Name,
                            Type = Group_Type
                        },
                        Members = []
                    },
                }).DefaultAwait();
            }
            // Returns either the existing group or the result of the add call.
            return Group;
        }
        return null!;
    }
}
