/*
 * Turns each legacy Transaction into migration packets as an async stream. An expense transaction
 * can yield an expense activity packet, and any other type can yield a time activity packet.
 * Whether that packet is produced depends on the include filter's check of the transaction's
 * invoice id. Up to two activity tag relation packets may follow, linking the transaction to its
 * task code and activity code tags. The ids, status and parent type are derived once at the top
 * and shared by every packet from the same input.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents
{
    /// <summary>
    /// Each input yields at most one activity packet, because the two type checks exclude each
    /// other, plus zero or two tag relation packets.
    /// </summary>
    class TransactionAgent : Agent<Transaction, Include_Any>
    {
        public required Include_TimeActivity Include_TimeActivity { protected get; init; }
        public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
        public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
        public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }
        public required KeyFieldCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(Transaction Input, QueryExtractorInputContext InputContext)
        {
            // Reused as the activity packet id and as half of each tag relation id, so the packets
            // stay linked.
            string transaction_id = GetTransactionId(Input.Id);
            // Only Expense maps to the expense table name; Draft and every other type fall into
            // the time activity table name.
            string activity_type = Input.TransactionType == TransationType.Expense ? MigrationDbContextTables.ExpenseActivityPacket : MigrationDbContextTables.TimeActivityPacket;

            // Draft overrides the active flag, so a draft is marked Draft whether or not it is
            // active.
            PacketStatus status = Input.IsActive ? PacketStatus.ReadyForMigration : PacketStatus.Inactive;
            if (Input.TransactionType == TransationType.Draft) status = PacketStatus.Draft;

            string parent_type = GetParentType(Input.KeyFieldId);
            // Serves both as the include filter key and as the packet's invoice reference.
            string invoice_id = GetInvoiceId(Input.InvoiceId);

            // Time activity output
            if (Include_TimeActivity.Includes_Invoice(invoice_id) && Input.TransactionType != TransationType.Expense)
            {
                // Null hours become zero duration, and null rate or amount become zero. The total
                // is set as an override from the billed amount rather than derived from duration
                // times rate.
                var time_activity_packet = new Frame<TimeActivityPacket>()
                {
                    Original =
                    {
                        Status = status,
                        Id = transaction_id,
                        Description = Input.Description,
                        Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                        Duration = Input.BillHours ?? TimeSpan.Zero,
                        HourlyRate = Input.BillRate ?? 0,
                        IsBillable = Input.IsBillable,
                        Total = { Override = Input.BillAmount ?? 0 },
                        Parent = PolymorphicIds.From(GetKeyFieldId(Input.KeyFieldId), parent_type),
                        ArInvoice = { Id = invoice_id },
                        TimeActivityTemplate = { Id = GetTypeOfWorkTemplateId(Input.TemplateId) },
                        User = { Id = GetUserId(Input.TimeKeeper) }
                    }
                }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
                yield return time_activity_packet;
            }

            // Expense Activity output
            if (Include_ExpenseActivity.Includes_Invoice(invoice_id) && Input.TransactionType == TransationType.Expense)
            {
                // Expense billing is recorded as hourly units of rate times quantity, with the
                // billed amount again set as an override total.
                var expense_activity_packet = new Frame<ExpenseActivityPacket>()
                {
                    Original =
                    {
                        Status = status,
                        Id = transaction_id,
                        Kind = ExpenseActivityPacketKind.Fee,
                        Description = Input.Description,
                        Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
                        IsBillable = Input.IsBillable,
                        Total = { Override = Input.BillAmount ?? 0 },
                        Unit =
                        {
                            Kind = BillingUnit.DetailType.Hour,
                            Rate = Input.BillRate ?? 0,
                            Count = Input.BillQuantity ?? 0,
                        },
                        Parent = { Type = parent_type, Id = GetKeyFieldId(Input.KeyFieldId) },
                        ArInvoice = { Id = invoice_id },
                        ExpenseActivityTemplate = { Id = GetTypeOfWorkTemplateId(Input.TemplateId) },
                        User = { Id = GetUserId(Input.TimeKeeper) }
                    }
                }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
                yield return expense_activity_packet;
            }

            // Related
            if
            (
                Include_ActivityTagRelatedExpenseActivity.Includes_Child(activity_type) ||
                Include_ActivityTagRelatedTimeActivity.Includes_Child(activity_type)
            )
            {
                // Always two entries, task code first and then activity code, so two relation
                // packets result whenever this branch runs.
                string[] activity_tag_ids = [GetActivityTagTaskCodeId(Input.TaskCodeId), GetActivityTagActivityCodeId(Input.ActivityCodeId)];
                foreach (string activity_tag_id in activity_tag_ids)
                {
                    var activity_tag_related_entity_packet = new Frame<ActivityTagRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId([activity_tag_id, transaction_id]),
                            ActivityTag = { Id = activity_tag_id },
                            RelatedTo = PolymorphicIds.From(transaction_id, activity_type),
                        }
                    }.CreateIfValid();
                    yield return activity_tag_related_entity_packet;
                }
            }
        }
    }
}
