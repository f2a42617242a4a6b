/*
 * Converts each legacy User record into a stream of packet frames for migration storage: the user
 * packet, its user-category link, department and social security number custom field values, and
 * its office link. Each output is gated by its own required Include_ switch, so any subset may be
 * yielded, up to five frames per user. Login credentials come from the injected UserLoginCache,
 * looked up by the legacy id. All frames share the id from GetUserId and use the UserPacket table
 * name as participant type, which ties them to the same target user.
 */
namespace UniversalMigrator.Extract.ObleLin.Agents;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

internal class UserAgent : Agent<User, Include_Any>
{
    /// <summary>
    /// Each Include_ switch is set once at construction and readable only by this class and
    /// subclasses; its IsEnabled(false) result decides whether the matching block in
    /// ConvertItemAsync runs.
    /// </summary>
    public required Include_User Include_User
    {
        protected get;
        init;
    }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser
    {
        protected get;
        init;
    }
    public required Include_UserCustomFieldValue Include_UserCustomFieldValue
    {
        protected get;
        init;
    }
    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser
    {
        protected get;
        init;
    }

    /// <summary>
    /// Legacy logins keyed by legacy user id, read through ById when the user packet is built.
    /// </summary>
    public required UserLoginCache UserLogins
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        // Converted once and reused as the packet id, the participant id and part of aggregate
        // ids, so every frame for this user points at the same target record.
        string UserId = GetUserId(Input.Id);
        // The UserPacket table name serves as the participant type of the link packets and as the
        // owner type for custom field definition and department preset lookups.
        string ParticipatingTypeId = MigrationDbContextTables.UserPacket;

        if (Include_User.IsEnabled(false))
        {
            // Null when the legacy id has no cached login.
            UserLogin? UserLogin = UserLogins.ById.TryGetValue(Input.Id);

            // Without a login, username and password each take a separate IdentityVars.Random()
            // value, so the packet still carries credentials.
            string UserName = UserLogin?.UserName ?? IdentityVars.Random();
            string Password = UserLogin?.Password ?? IdentityVars.Random();

            var Frame =
                new Frame<UserPacket>()
                    ._(x => x.Original, x =>
                    {
                        // A true IsActive maps to Active and anything else to Inactive.
                        x.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
                        x.Id = UserId;

                        x.FullName = Input.FullName;
                        x.Prefix = Input.Prefix;
                        x.FirstName = Input.FirstName;
                        x.MiddleName = Input.MiddleName;
                        x.LastName = Input.LastName;
                        x.Suffix = Input.Suffix;

                        x.UserName = UserName;
                        x.Password = Password;
                    })
                    .WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone)
                    .Create();
            yield return Frame;
        }

        if (Include_UserCategoryParticipatingUser.IsEnabled(false))
        {
            var Frame =
                new Frame<UserCategoryParticipatingEntityPacket>()
                    ._(x => x.Original, x =>
                    {
                        x.Id = UserId;
                        // The legacy EmployeeTypeId goes through the same GetUserCategoryId that
                        // UserCategoryAgent uses for its own ids, so this link resolves to those
                        // packets.
                        x.UserCategory.Id = GetUserCategoryId(Input.EmployeeTypeId);
                        x.Participant.Type = ParticipatingTypeId;
                        x.Participant.Id = UserId;
                    })
                    .CreateIfValid();
            yield return Frame;
        }

        // Two custom fields per user: the department, stored as a department preset id, and the
        // social security number, stored as raw text; either value may be null.
        if (Include_UserCustomFieldValue.IsEnabled(false))
        {
            (string CustomFieldDefinitionId, string? Value)[] ValueInfos =
            [
                (
                    GetCustomDefinitionId(ParticipatingTypeId, CustomFieldDefinitionPacketNames.Department),
                    GetCustomPresetDepartmentId(ParticipatingTypeId, Input.DepartmentId)
                ),
                (
                    GetCustomDefinitionId(ParticipatingTypeId, CustomFieldDefinitionPacketNames.SocialSecurityNumber),
                    Input.SSN
                )
            ];
            foreach ((string CustomFieldDefinitionId, string? Value) ValueInfo in ValueInfos)
            {
                string Id = ValueInfo.CustomFieldDefinitionId;
                string? Value = ValueInfo.Value;

                var Frame =
                    new Frame<CustomFieldValuePacket>()
                        ._(x => x.Original, x =>
                        {
                            // Combining the definition id with the user id gives one value id per
                            // field per user, so the Department and SSN entries of the same user
                            // get different ids.
                            x.Id = UniversalMigrator.Storage.Frame.AggregateId(Id, UserId);
                            x.Value = Value;

                            // Parent is a polymorphic reference carrying both the user id and its
                            // type.
                            x.Parent = PolymorphicIds.From(UserId, ParticipatingTypeId);
                            x.CustomFieldDefinition.Id = Id;
                        })
                        .CreateIfValid();
                yield return Frame;
            }
        }

        if (Include_OfficeParticipatingUser.IsEnabled(false))
        {
            var Frame =
                new Frame<OfficeParticipatingEntityPacket>()
                    ._(x => x.Original, x =>
                    {
                        // Unlike the category link, which reuses the bare user id, this link id
                        // combines the participant type with the user id.
                        x.Id = UniversalMigrator.Storage.Frame.AggregateId(ParticipatingTypeId, UserId);
                        x.Office.Id = GetOfficeId(Input.OfficeId);
                        x.Participant.Type = ParticipatingTypeId;
                        x.Participant.Id = UserId;
                    })
                    .CreateIfValid();
            yield return Frame;
        }
    }
}
