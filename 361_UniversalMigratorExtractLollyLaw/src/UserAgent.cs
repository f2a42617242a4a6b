/*
 * Turns user records from the cached user query into migration frames: the user itself, its link
 * to a user category, and its link to the default rate class. Each of the three outputs has its
 * own include switch, checked for every record, so turning one off leaves the others unchanged.
 * GetItemsAsync supplies the records, and for each record ConvertItemAsync yields its enabled
 * frames in a fixed order: user, category link, rate class link.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User                         Include_User                         { protected get; init; }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
    public required Include_RateClassParticipatingUser    Include_RateClassParticipatingUser    { protected get; init; }
    public required UserApiQuery                         Cache                               { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync (UserJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // The user Id is computed once and reused as the user frame's Id and as the participant Id
        // in both link frames, so all three refer to the same user.
        string userId = AgentHelpers.GetUserId (Input.Id);

        if (Include_User.IsEnabled ())
        {
            // A Suspended status maps to Inactive, and Active or any other status maps to Active.
            // Null name and contact fields are stored as empty strings, and the source keeps the
            // serialized raw record and its view URL.
            Frame<UserPacket> userFrame = new Frame<UserPacket> ()
            {
                Original =
                {
                    Status    = Input.Status switch { UserJsonStatus.Active => PacketStatus.Active, UserJsonStatus.Suspended => PacketStatus.Inactive, _ => PacketStatus.Active },
                    Id        = userId,
                    FirstName = Input.FirstName  ?? "",
                    MiddleName= Input.MiddleName ?? "",
                    LastName  = Input.LastName   ?? "",
                    UserName  = Input.UserName   ?? "",
                    Email     = Input.Email      ?? "",
                    Phone     = Input.PhoneNo    ?? "",
                },
                Source =
                {
                    Content  = Serialize (Input),
                    View_Url = GetViewUrl (Input)
                }
            }.WithMeta (Input).Create ();

            yield return userFrame;
        }

        if (Include_UserCategoryParticipatingUser.IsEnabled ())
        {
            // When the user has no security group, null is passed to GetGroupId.
            Frame<UserCategoryParticipatingEntityPacket> participatingFrame = new Frame<UserCategoryParticipatingEntityPacket> ()
            {
                Original =
                {
                    Id                = userId,
                    UserCategory      = { Id   = AgentHelpers.GetGroupId (Input.SecurityGroup?.Id) },
                    Participant       = { Type = MigrationDbContextTables.UserPacket, Id = userId },
                }
            }.CreateIfValid ();

            yield return participatingFrame;
        }

        if (Include_RateClassParticipatingUser.IsEnabled ())
        {
            // Every user is linked to the same default rate class. The link Id combines the rate
            // class Id and the user Id, and a missing rate becomes 0.
            string defaultRateClassId = RateClassPackets.DefaultId ();

            Frame<RateClassParticipatingEntityPacket> rateClassParticipatingFrame = new Frame<RateClassParticipatingEntityPacket> ()
            {
                Original =
                {
                    Id                = Frame.AggregateId ([defaultRateClassId, userId]),
                    HourlyRate        = Input.Rate ?? 0,
                    RateClass         = { Id   = defaultRateClassId },
                    Participant       = { Type = MigrationDbContextTables.UserPacket, Id = userId },
                }
            }.Create ();

            yield return rateClassParticipatingFrame;
        }
    }

    protected override IAsyncEnumerable<UserJson> GetItemsAsync (CancellationToken Token)
    {
        return Cache;
    }
}
