/*
 * Turns each user record from the injected query into migration frames: a user packet holding
 * status, name parts, contact fields and the serialized source record, plus one
 * category-membership packet for each group the user lists. GetItemsAsync supplies the records,
 * and ConvertItemAsync yields frames for each one lazily. Each of the two outputs is gated by its
 * own include flag, so either can be produced without the other.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.Marshalling;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
    public required UserApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input,
        QueryExtractorInputContext InputContext)
    {

        // The converted user id is computed once and reused for the user packet, each membership
        // id and each membership's participant, so all of them refer to the same user.
        var entityUserId = GetUserId(Input.Id);
        // Membership frames use this as the participant type, marking the participant id as a
        // user.
        var entityType = MigrationDbContextTables.UserPacket;
        if (Include_User.IsEnabled())
        {
            string firstName = default, middleName = default, lastName = default;
            // ParseName fills all three name parts from FullName through its out arguments.
            UserPacket.ParseName(Input.FullName, out firstName, out middleName, out lastName);

            // Disabled maps to Inactive and anything else to Active. Null optional text fields
            // become empty strings, while FullName is passed through as given.
            yield return (new Frame<UserPacket>
            {
                Original = 
                {
                    Status = Input.Disabled ? PacketStatus.Inactive : PacketStatus.Active,
                    Id = entityUserId!,
                    ReferenceCode = Input.EmployeeNumber ?? string.Empty,
                
                    FullName = Input.FullName,
                    FirstName = firstName,
                    MiddleName = middleName,
                    LastName = lastName,
                    UserName = Input.DisplayName ?? string.Empty,
                    Email = Input.EMail ?? string.Empty,
                    Phone = Input.Phone ?? string.Empty,
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }).Create();
        }

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            foreach (var groupId in Input.Groups.EmptyIfNull())
            {
                // The membership id is built from both the user id and the group id, giving each
                // user-group pair its own id. These frames go through CreateIfValid rather than
                // Create.
                yield return (new Frame<UserCategoryParticipatingEntityPacket>
                {
                    Original = 
                    {
                        Id = Frame.AggregateId(entityUserId!, groupId),
                        UserCategory =
                        {
                            Id = GetGroupId(groupId)
                        },
                        Participant =
                        {
                            Type = entityType,
                            Id = entityUserId!
                        }
                    }
                }).CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    {
        // The injected query object is itself the async sequence of users to convert.
        return Cache;
    }
}
