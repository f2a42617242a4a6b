/*
 * Turns each legacy TimeActivity into at most one TimeActivityPacket frame. An inclusion check
 * runs first, against the invoice id the packet would carry. The matter and contact ids are then
 * resolved into a polymorphic parent. The remaining fields are copied, with the date shifted to
 * the target time zone and the raw input serialized as source content.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using Invoice = UniversalMigrator.Storage.VirtualRecords.Invoice;

namespace UniversalMigrator.Extract.Docketwise.Agents;

/// <summary>
/// The Include_Any type argument is paired with a per-item check on Include_TimeActivity inside
/// ConvertItemAsync.
/// </summary>
internal class TimeActivityAgent : Agent<TimeActivity, Include_Any>
{
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivity Input, QueryExtractorInputContext InputContext)
    {
        string Legacy_Id = $"{Input.Id}";

        // Invoiced activities are tested with the Billed_But_No_InvoiceId marker and uninvoiced
        // ones with an empty string, the same value later written to ArInvoice.Id, so filtering
        // and output agree.
        if (Include_TimeActivity.Includes_Invoice(Input.Invoiced ? Invoice.Billed_But_No_InvoiceId : ""))
        {
            // matter_id: null or matter_id: 0 can be a thing

            // contact_id: null or 0 can be a thing

            (string matterId, string contactId) = PolymorphicIds.FirstValidOrBlank(
                [new($"{Input.MatterId}", MigrationDbContextTables.MatterPacket), new($"{Input.ContactId}", MigrationDbContextTables.ContactPacket)]);

            // Parent is built from the pair PolymorphicIds.FirstValidOrBlank returned, with matter
            // offered before contact. Total.Override is computed rather than copied: a rate of 200
            // over 90 minutes gives 200 × 1.5 = 300.
            Frame<TimeActivityPacket> it = new()
            {
                Original =
                {
                    Id = Legacy_Id,
                    Description = Input.Description,
                    Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                    Duration = Input.Duration,
                    HourlyRate = Input.HourlyRate,
                    IsBillable = Input.Billable,

                    Total =
                    {
                        Override = Input.HourlyRate * (decimal)Input.Duration.TotalHours
                    },

                    Parent = PolymorphicIds.From(matterId, contactId),

                    ArInvoice =
                    {
                        Id = Input.Invoiced ? Invoice.Billed_But_No_InvoiceId : ""
                    },

                    User =
                    {
                        Id = $"{Input.UserId}"
                    },

                    Created =
                    {
                        At = Input.Created_At,
                    },

                    Updated =
                    {
                        At = Input.Updated_At
                    }
                },

                Source =
                {
                    Content = Serialize(Input)
                }
            };

            // Nothing is yielded when the inclusion check fails, so an excluded activity produces
            // no output at all.
            yield return it.Create();
        }
    }
}
