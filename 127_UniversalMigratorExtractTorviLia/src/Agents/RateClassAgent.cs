/*
 * Converts one legacy rate class record into up to three packets, each produced only when its own
 * include option is enabled: the rate class itself, a link assigning it to a matter or client, and
 * a participant row carrying the hourly rate and effective date. All three share one aggregate id
 * built from the record's composite key. The link packets refer back to the rate class through
 * that id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class RateClassAgent : Agent<RateClass, Include_Any>
{
    public required Include_RateClass Include_RateClass { protected get; init; }
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
    {
        // The id joins all six key parts, with the sixth turned into a string first. The same id
        // is then used as the packet id in every packet below and as the rate class reference in
        // both link packets.
        var aggregateId = Frame.AggregateId(Input.Id.Item1, Input.Id.Item2, Input.Id.Item3, Input.Id.Item4, Input.Id.Item5, $"{Input.Id.Item6}");

        if (Include_RateClass.IsEnabled())
        {
            // The description is not free text. It is built with the same AggregateId helper from
            // the aggregate id plus the rate's string value, so it differs for every key and rate
            // pair.
            var RateClassPacket = new Frame<RateClassPacket>()
            {
                Original =
                {
                    Id = aggregateId,
                    Description = Frame.AggregateId(aggregateId,CustomFieldValuePacket.StringValue(Input.Rate))
                }
            }.Create();
            
            yield return RateClassPacket;
        }

        // When the class is both matter and client, the matter assignment wins because it is
        // applied second and overwrites both the client id and the contact table.
        if (Include_RateClassAssignedToMatter.IsEnabled() && (Input.IsMatter || Input.IsClient))
        {
            string table = MigrationDbContextTables.MatterPacket;
            // This starting value never reaches the packet, because the guard above makes sure at
            // least one of the two branches below overwrites both id and table.
            string id = Guid.Empty.ToString();

            if (Input.IsClient)
            {
                id = GetContactClientId(Input.ClientId);
                table = MigrationDbContextTables.ContactPacket;
            }

            if (Input.IsMatter)
            {
                id = GetMatterId(Input.MatterId);
                table = MigrationDbContextTables.MatterPacket;
            }

            var RateClassAssignedToEntityPacket = new Frame<RateClassAssignedToEntityPacket>()
            {
                Original =
                {
                    Id = aggregateId,
                    RateClass =
                    {
                        Id = aggregateId
                    },
                    AssignedTo = PolymorphicIds.From(id, table)
                }
            }.CreateIfValid();

            yield return RateClassAssignedToEntityPacket;
        }

        if (Include_RateClassParticipatingUser.IsEnabled())
        {
            string participantType = MigrationDbContextTables.UserPacket;
            string participantId = Guid.Empty.ToString();

            // This is worked out before any branch runs, so the matter and client fallbacks below
            // apply only when the record names neither a user nor a user category.
            bool TempIdIsSet = Input.User_Id.IsNotBlank() || Input.User_Category_Id.IsNotBlank();

            if (Input.User_Category_Id.IsNotBlank())
            {
                participantType = MigrationDbContextTables.UserCategoryPacket;
                participantId = GetUserCategoryId((CustomOptionDefinitions.UserCategory, Input.User_Category_Id));
            }

            // The user check runs after the category check, so a user wins when both are given.
            // For example, with User_Id "u1" and a category set, the participant is UserPacket
            // "u1".
            if (Input.User_Id.IsNotBlank())
            {
                participantType = MigrationDbContextTables.UserPacket;
                participantId = Input.User_Id ?? Guid.Empty.ToString();
            }

            if (!TempIdIsSet && Input.IsMatter)
            {
                participantType = MigrationDbContextTables.MatterPacket;
                participantId = GetMatterId(Input.MatterId);
            }

            // In the fallback, client runs after matter, so here a record that is both takes the
            // client. If no case matches, the participant stays UserPacket with an empty Guid
            // string.
            if (!TempIdIsSet && Input.IsClient)
            {
                participantType = MigrationDbContextTables.ContactPacket;
                participantId = GetContactClientId(Input.ClientId);
            }

            var RateClassParticipatingEntityPacket = new Frame<RateClassParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = aggregateId,
                    Effective_From = Input.EffectiveDate.WithTimeZone(TargetTimeZone.Value),
                    HourlyRate = Input.Rate,
                    RateClass =
                    {
                        Id = aggregateId
                    },
                    Participant =
                    {
                        Type = participantType,
                        Id = participantId
                    }
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.CreateIfValid();

            yield return RateClassParticipatingEntityPacket;
        }
    }
}
