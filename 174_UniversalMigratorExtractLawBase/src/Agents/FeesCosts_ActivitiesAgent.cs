/*
 * Converts each legacy fee/cost row into one migration packet: a time activity when the row is a
 * fee, an expense activity when it is a cost, and nothing for any other type. Both packet kinds
 * attach to the matter through a polymorphic parent id and to the invoice through a derived
 * invoice source id. The timekeeper initials are swapped for a user profile source id only when
 * they resolve first to a user name and then, by login, to a profile.
 */
namespace UniversalMigrator.Extract.LawBase.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;
using Framework.Data;
using static UniversalMigrator.Agents.FlagOptions;


internal class FeesCosts_ActivitiesAgent : Agent
<
    FeesCosts_Activity,
    Include_Any
>
{
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    // Import Packets / Sinks:
    public required UserName_Cache          UserName_Lookup { protected get; init; }
    public required UserProfile_UserCache   UserProfile_UserLookup { protected get; init; }


    protected override async IAsyncEnumerable<object>
    ConvertItemAsync
    (
        FeesCosts_Activity      Input,
        QueryExtractorInputContext InputContext
    )
    {
        var inputId      = MatterSourceId(Input.Page0_Serial);
        var invoiceSrcId = InvoiceSourceId(Input.Bill_Id);

        var timekeeperInitials = Input.Timekeeper;
        // Only the first user name found for the initials is used.
        var userName = UserName_Lookup.ByInitials[timekeeperInitials].FirstOrDefault();
        // If either lookup fails, the raw initials stay in place, so User.Id may hold initials or
        // a profile source id.
        if (userName is not null && UserProfile_UserLookup.ByLogin.TryGetValue(userName.Login, out var user))
            timekeeperInitials = UserProfileSourceId(user.Id);

        if (Input.Type is FeesCostsType.Fee)
        {
            var fr = new Frame<TimeActivityPacket>();
            fr.Original.Id              = $"{Input.Id}";
            fr.Original.Description     = Input.Description;
            fr.Original.Date            = Input.Date;
            fr.Original.Duration        = Input.Fee_Duration;
            fr.Original.HourlyRate      = Input.Fee_HourlyRate;
            // The legacy payment amount is stored as an override rather than being derived from
            // duration times rate.
            fr.Original.Total.Override  = Input.Fee_Amount_Pymt;
            fr.Original.Parent          = PolymorphicIds.From(inputId, MigrationDbContextTables.MatterPacket);
            fr.Original.ArInvoice.Id    = invoiceSrcId;
            fr.Original.User.Id         = timekeeperInitials;

            yield return fr.Create();
            // The fee branch returns here so the cost check is never reached for a fee row.
            yield break;
        }

        if (Input.Type is FeesCostsType.Cost)
        {
            var fr = new Frame<ExpenseActivityPacket>();
            fr.Original.Id              = $"{Input.Id}";
            fr.Original.Description     = Input.Description;
            fr.Original.Date            = Input.Date;
            // Here too the total is an override, and unit rate and count are carried alongside it.
            fr.Original.Total.Override  = Input.Cost_Amount;
            fr.Original.Unit.Rate       = Input.Cost_UnitPrice;
            fr.Original.Unit.Count      = Input.Cost_Units;
            fr.Original.Parent          = PolymorphicIds.From(inputId, MigrationDbContextTables.MatterPacket);
            fr.Original.ArInvoice.Id    = invoiceSrcId;
            fr.Original.User.Id         = timekeeperInitials;

            yield return fr.Create();
            yield break;
        }
    }
}
