/*
 * Converts each user held in UserCache into up to four packet frames, one for each enabled include
 * flag: the user itself, its category membership, its department as a custom field value, and its
 * office membership. Every frame reuses the legacy user id as a string. This lets the membership
 * and custom-field frames link back to the user packet. Status and reference code come from the
 * NameCache lookup, not from the User record itself.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required Include_UserCategoryParticipatingUser
        Include_UserCategoryParticipatingUser { protected get; init; }

    public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }
    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

    public required UserCache Cache { protected get; init; }
    public required NameCache Names { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(User Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";
        var TypeReference = MigrationDbContextTables.UserPacket;

        if (FlagOptions.IsEnabled(Include_User))
        {
            // If no entry exists, User stays null. The user is then Inactive, gets the a.cb.vt()
            // reference code, and WithMeta receives null.
            var User = Names.ById.TryGetValue(Input.Id);

            yield return new Frame<UserPacket>
                {
                    Original =
                    {
                        Status = User?.IsActive is true ? PacketStatus.Active : PacketStatus.Inactive,
                        Id = Id,
                        ReferenceCode = User?.ReferenceCode ?? a.cb.vt(),
                        FirstName = Input.First_Name,
                        MiddleName = Input.Middle_Name,
                        LastName = Input.Last_Name,
                        UserName = Input.UserName,
                        Email = Input.Email,
                        Phone = Input.Phone_Work,
                        Title = Input.Title
                    }
                }
                .WithMeta(User)
                .Create();
        }

        // The membership row and its participant share the user id. The participant type is the
        // UserPacket table, which pairs this user with its category.
        if (FlagOptions.IsEnabled(Include_UserCategoryParticipatingUser))
            yield return new Frame<UserCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        UserCategory =
                        {
                            Id = $"{Input.UserCategoryId}"
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = Id
                        }
                    }
                }
                .CreateIfValid();

        if (FlagOptions.IsEnabled(Include_UserCustomFieldValue))
            yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId($"{Input.Id}", $"{Input.DepartmentId}"),
                        Value = Frame.AggregateId(CustomFieldDefinitionPacketNames.Department,
                            $"{Input.DepartmentId}"),
                        Parent = PolymorphicIds.From(Id, TypeReference),
                        CustomFieldDefinition =
                        {
                            Id = CustomFieldDefinitionPacketNames.Department
                        }
                    }
                }
                .CreateIfValid();

        if (FlagOptions.IsEnabled(Include_OfficeParticipatingUser))
            yield return new Frame<OfficeParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Office =
                        {
                            Id = GetOfficeId(Input.OfficeId)
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = Id
                        }
                    }
                }
                .CreateIfValid();
    }

    /// <summary>
    /// Items come straight from the shared UserCache, so the users converted are exactly those the
    /// cache enumerates.
    /// </summary>
    protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
