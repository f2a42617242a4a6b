/*
 * Turns each legacy activity row into a migration packet frame, and the activity type decides
 * which kind of packet. The two concrete agents share this conversion and differ only in the id
 * prefix they supply, which keeps day-book rows and time-entry rows apart in their ids. A time row
 * becomes a time activity packet and a charge row becomes an expense packet, each only when its
 * include filter accepts the row's invoice. Any other type, or a rejected invoice, yields nothing.
 * Both packets attach to the row's matter as parent and carry the invoice, user and audit
 * timestamps.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

/// <summary>
/// Day-book activities, which differ from time entries only in the id prefix.
/// </summary>
internal class ActivityAgent_TimeDayBook : ActivityAgent<Activity_TimeDayBook>
{
    protected override string GetPrefix() => StringResources.TimeDayBookPrefix();
}

internal class ActivityAgent_TimeEntry : ActivityAgent<Activity_TimeEntry>
{
    protected override string GetPrefix() => StringResources.TimeEntryPrefix();
}
/// <summary>
/// Shared conversion for both activity sources; subclasses provide nothing but the prefix returned
/// by GetPrefix.
/// </summary>
internal abstract class ActivityAgent<T> : Agent<T, Include_Any> where T : Activity
{
    protected abstract string GetPrefix();
    /// <summary>
    /// Include filters are checked for each row using its invoice id; being required init, they
    /// must be set when the agent is built.
    /// </summary>
    public required Include_TimeActivity Include_TimeActivites { protected get; init; }
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(T Input, QueryExtractorInputContext InputContext)
    {
        // The conversion has nothing to await; this keeps the async iterator signature valid.
        await Task.CompletedTask;

        // The prefix keeps ids from the two subclasses distinct even when their source Id values
        // match, for example Id 7 present in both tables.
        string id = Frame.PrefixId(GetPrefix(), $"{Input.Id}");
        string matterId = Input.MatterId;
        // Interpolated to text because the invoice reference is assigned as a string id.
        string invoiceId = $"{Input.InvoiceId}";
        string userId = Input.UserId;
        bool billable = Input.Billable;

        // A row's Type cannot be both Time and Charge, so each row yields at most one frame.
        if (Input.Type == ActivityType.Time && Include_TimeActivites.Includes_Invoice(Input.InvoiceId))
        {
            yield return new Frame<TimeActivityPacket>
            {
                Original =
                {
                    Id = id,
                    Description = Input.Description,
                    Date = Input.Date,
                    Duration = Input.Duration,
                    HourlyRate = Input.Rate,
                    IsBillable = billable,
                    Total =
                    {
                        Override = Input.Charged
                    },
                    Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = invoiceId
                    },
                    TimeActivityTemplate =
                    {
                        Id = Input.ActivityCategoryId
                    },
                    User =
                    {
                        Id = userId
                    },
                    Created =
                    {
                        At = Input.Created_At
                    },
                    Updated =
                    {
                        At = Input.Updated_At
                    }
                }
            }.Create();
        }

        // Charges record Unit Rate and Units in place of Duration and HourlyRate, and set no
        // activity template.
        if (Input.Type == ActivityType.Charge && Include_ExpenseActivity.Includes_Invoice(Input.InvoiceId))
        {
            yield return new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = id,
                    Description = Input.Description,
                    Date = Input.Date,
                    IsBillable = billable,
                    Total =
                    {
                        Override = Input.Charged
                    },
                    Unit =
                    {
                        Rate = Input.Rate,
                        Count = Input.Units
                    },
                    Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = invoiceId
                    },
                    User =
                    {
                        Id = userId
                    },
                    Created =
                    {
                        At = Input.Created_At
                    },
                    Updated =
                    {
                        At = Input.Updated_At
                    }
                }
            }.Create();
        }
    }
}
