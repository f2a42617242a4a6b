/*
 * Turns one legacy activity category into at most one template packet: a time activity template or
 * an expense activity template, chosen by the category's type and by whether the matching include
 * option is enabled. Each packet copies the status, id, subject and description, shifts the local
 * created and updated times into the target time zone, and maps the creator's user name to an id.
 * A category of either type whose include option is off yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class ActivityCategoryAgent : Agent<ActivityCategory, Include_Any>
{
    /// <summary>
    /// Both include options are set at construction and checked once for each item; each one gates
    /// only its own packet kind.
    /// </summary>
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }
    public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

    /// <summary>
    /// Yields zero or one packet for each input, because the two branches test the type against
    /// different values.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCategory Input, QueryExtractorInputContext InputContext)
    {
        var id = Input.Id;

        if (Include_TimeActivityTemplate.IsEnabled() && Input.Type == ActivityType.TimeActivity)
        {
            // The units are read as hours, so Units of 1.5 becomes a Duration of 1 hour 30
            // minutes, with the rate kept as the hourly rate.
            var timeActivityTemplate = new Frame<TimeActivityTemplatePacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Duration = TimeSpan.FromHours((double)Input.Units),
                    HourlyRate = Input.Rate,
                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(UserName_to_Id(Input.Created_By_User_UserName)),
                    },
                    Updated =
                    {
                        At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            }.Create();

            yield return timeActivityTemplate;
        }

        if (Include_ExpenseActivityTemplate.IsEnabled() && Input.Type == ActivityType.ExpenseActivity)
        {
            // Unlike the time branch, the units stay a plain count beside the rate and are not
            // turned into a duration.
            var expenseActivityTemplate = new Frame<ExpenseActivityTemplatePacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Unit =
                    {
                        Rate = Input.Rate,
                        Count = Input.Units,
                    },
                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(UserName_to_Id(Input.Created_By_User_UserName)),
                    },
                    Updated =
                    {
                        At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value),
                    },
                },
            }.Create();

            yield return expenseActivityTemplate;
        }
    }
}
