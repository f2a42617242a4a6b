/*
 * Converts one legacy User into up to three packets, each gated by its own include flag. The user
 * packet takes its names from the linked Contact, the user-category packet records the user's
 * group, and the office-participation packet links the user to an office found by reference code.
 * All three share one id, which falls back to a default when the user has none.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using Strings = UniversalMigrator.Extract.BelriNix.Legacy.Strings;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }
    public required OfficeCache_ByReferenceCode OfficeCache { protected get; init; }
    public required ContactCache Contacts { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        // Falls back to a default when Id is null, so the three packets still carry the same key.
        string id = Input.Id ?? Strings.Default();

        if (FlagOptions.IsEnabled(Include_User))
        {
            string FirstName = Strings.Default(), MiddleName = Strings.Default(), LastName = Strings.Default();

            // If no contact matches ContactId, the names keep their default values rather than
            // failing the user.
            Contact? Contact = Contacts.ById.TryGetValue(Input.ContactId, Default: null);

            if (Contact is not null)
            {
                FirstName = Contact.FirstName;
                MiddleName = Contact.MiddleName;
                LastName = Contact.LastName;
            }

            // The user packet uses Create, while the other two packets use CreateIfValid.
            yield return new Storage.Frame<Storage.UserPacket>
            {
                Original = new()
                {
                    Status = GetPacketStatus(Input.Status),
                    Id = id,
                    ReferenceCode = Input.Initials,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    UserName = Input.Username,
                    Password = Input.Password,
                    Title = Input.UserType_Id,
                },
            }.Create();
        }

        if (FlagOptions.IsEnabled(Include_UserCategoryParticipatingUser))
        {
            // Links the user to its UserGroup_Id, which is the same id UserCategoryAgent writes
            // for the group.
            yield return new Storage.Frame<Storage.UserCategoryParticipatingEntityPacket>
            {
                Original = new()
                {
                    Id = id,
                    UserCategory = { Id = Input.UserGroup_Id },
                }
            }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_OfficeParticipatingUser))
        {
            // The participant type is the user packet's table name; it is used in the aggregate id
            // and in Participant.
            string participantType = Storage.MigrationDbContextTables.UserPacket;
            string? participantId = id;

            // Resolves the office through the ReferenceCode-keyed cache rather than through an
            // office id.
            string officeId = GetOfficeId(OfficeCache, Input.OfficeReferenceCode);

            yield return new Storage.Frame<Storage.OfficeParticipatingEntityPacket>
            {
                Original = new()
                {
                    Id = Storage.Frame.AggregateId(participantType, participantId),
                    Office = { Id = officeId },
                    Participant = { Type = participantType, Id = participantId },
                }
            }.CreateIfValid();
        }
    }
}
