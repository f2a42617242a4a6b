/*
 * Turns each legacy time entry into a time activity packet under its matter. The packet is only
 * produced when the include switch accepts the invoice id made from the entry's matter and bill
 * number. A cache of linked entries can replace the entry's status, and a timekeeper cache maps
 * the timekeeper reference code to a user.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class TimeEntryAgent : Agent<TimeEntry, Include_Any>
{
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required TimeEntryCache_ByLinkedId LinkedItems { protected get; init; }
    public required TimeKeeperCache_ByReferenceCode TimeKeepers { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntry Input, QueryExtractorInputContext InputContext)
    {
        string id = GetTimeEntryId(Input.Id);
        string invoiceId = GetInvoiceId(Input.MatterId, Input.BillNumber);
        PacketStatus status = GetTransactionPacketStatus(Input.TransactionStatus);

        // The status of the first linked entry stored under this entry's id wins over the entry's
        // own status; when that lookup gives no entry, the own status stays.
        TimeEntry linkedItems = LinkedItems.ByIds[Input.Id].FirstOrDefault();
        if (linkedItems != null)
        {
            status = GetTransactionPacketStatus(linkedItems.TransactionStatus);
        }

        // Entries whose invoice the switch rejects are skipped entirely, whatever their status.
        if (Include_TimeActivity.Includes_Invoice(invoiceId))
        {
            string matterId = GetMatterId(Input.MatterId);
            bool isBillable = Input.IsBillable;
            // A missing override becomes 0.
            decimal totalOverride = Input.Total_Override ?? default;
            // This check uses the entry's own transaction status, not the linked one. So a
            // written-off or reversed entry always gets an override of 0, even when a linked entry
            // has set the packet status.
            if (Input.TransactionStatus == TransactionStatus.WrittenOff || Input.TransactionStatus == TransactionStatus.Reversed)
            {
                totalOverride = default;
            }

            yield return new Frame<TimeActivityPacket>()
                .With(it =>
                {
                    it.Original.Status = status;
                    it.Original.Id = id;
                    it.Original.ReferenceCode = Input.ReferenceCode;
                    it.Original.Subject = Input.Subject;
                    it.Original.Description = Input.Description;
                    // Every date, including created and updated, is moved into the target time
                    // zone.
                    it.Original.Date = Input.Date.WithTimeZone(TargetTimeZone.Value);
                    // Missing duration or hourly rate becomes 0.
                    it.Original.Duration = Input.DurationHours ?? default;
                    it.Original.HourlyRate = Input.HourlyRate ?? default;
                    it.Original.IsBillable = isBillable;
                    it.Original.Total.Override = totalOverride;

                    it.Original.Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket);
                    it.Original.ArInvoice.Id = invoiceId;
                    it.Original.TimeActivityTemplate.Id = GetCommonTemplateId(Input.TemplateId);
                    // The user is found through the timekeeper cache by reference code, not by a
                    // numeric id.
                    it.Original.User.Id = GetTimeKeeperId(TimeKeepers, Input.TimeKeeperReferenceCode);

                    it.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
                    it.Original.Created.By = PolymorphicIds.FromUser(GetUserId(Input.Created_ById));
                    it.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
                })
                .CreateIfValid();
        }
    }
}

#pragma warning restore format
