/*
 * Turns each legacy user–category membership row into a packet that makes the user a participant
 * of that user category, but only when the include flag allows it.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EDocs.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.EDocs.Agents;


namespace UniversalMigrator.Extract.EDocs.Agents;


internal class UserCategoryParticipatingUserAgent : Agent<UserCategoryParticipatingUser, Include_Any>
{
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategoryParticipatingUser Input, QueryExtractorInputContext InputContext)
    {
        // Both ids become strings because the packet ids are text, and the same strings feed the
        // aggregate id and the nested references.
        var UserId = $"{Input.UserId}";
        var UserCategoryId = $"{Input.UserCategoryId}";

        // With the flag off, the row yields nothing and drops out of the extract.
        if (FlagOptions.IsEnabled(Include_UserCategoryParticipatingUser, false))
            yield return new Frame<UserCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id=Frame.AggregateId(UserId, UserCategoryId),
                    UserCategory = { Id = UserCategoryId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = UserId,
                    },
                    Updated = { At = Input.Updated_At_Local },
                },
            }.Create();
    }
}
