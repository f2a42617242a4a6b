/*
 * Turns one legacy time row into at most one time activity packet, following the same
 * filter-then-yield pattern as the expense agent. The frame carries duration, rate and billable
 * flag, and links the entry to its matter, an invoice and a user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

internal class ActivityAgent_Time : Agent<Activity_Time, Include_Any>
{
    /// <summary>
    /// Decides from the billed flag whether this time entry is emitted; an empty result means the
    /// row is skipped.
    /// </summary>
    public required Include_TimeActivity Include_TimeActivity { get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Activity_Time Input, QueryExtractorInputContext InputContext)
    {
        string Id = Id_Activity_Time(Input.Id);
        // A rejected billed state ends the iterator with no frame yielded.
        if (Include_TimeActivity.Includes_Invoice(Input.IsBilled))
            yield return
                new Frame<TimeActivityPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Description = Input.Description,
                        Date = Input.Date,
                        Duration = Input.Duration,
                        HourlyRate = Input.HourlyRate,
                        IsBillable = Input.IsBiillable,
                        Total = { Override = Input.Total_Override },
                        Parent =
                            PolymorphicIds.From(
                                Id_Matter_CaseTable(Input.MatterId),
                                MigrationDbContextTables.MatterPacket),
                        ArInvoice =
                        {
                            Id =
                                Input.IsBilled ?
                                VirtualRecords.Invoice.Billed_But_No_InvoiceId :
                                WriteOffServices.Id_Invoice_Credit()
                        },
                        User = { Id = Input.PcLawUserId },
                        Created = { At = Input.Created_At },
                    }
                }.Create();
    }
}
