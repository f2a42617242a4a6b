/*
 * Turns each ledger entry from the ledger list query into time, expense or fee activity packets
 * for the migration. GetItemsAsync supplies the entries from the injected cached query, and
 * ConvertItemAsync maps one entry at a time. ConvertItemAsync first builds the fields every packet
 * shares, then runs three independent checks. Each check pairs a ledger type set with its include
 * filter, which is tested against the entry's invoice id. So one entry can yield no packet, one
 * packet or several.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class LedgerEntryAgent : Agent<LedgerEntryListJson, Include_Any>
{
    /// <summary>
    /// Filters asked whether time activities tied to a given invoice id should be emitted; the
    /// expense and fee filters below play the same role for their packet kinds.
    /// </summary>
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }
    /// <summary>
    /// Cached ledger entry query, returned as-is as the item stream.
    /// </summary>
    public required LedgerEntryListApiQuery Cache { protected get; init; }
    
    protected override async IAsyncEnumerable<Object> ConvertItemAsync(LedgerEntryListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Ids are formatted as strings because the include filters and the packet references take
        // string ids.
        var Id = $"{Input.Id}";

        var LedgerType = $"{Input.Ledger_Type_Id}";

        var ParentId = $"{Input.Case_File_Id}";
        var InvoiceId = $"{Input.Invoice_Id}";
        var UserId = $"{Input.User_Id}";
        var Date = Input.Date;
        
        // The ledger amount's sign is flipped before it becomes the total override, so an entry
        // amount of -150 is stored as 150.
        var Amount = Input.Amount * -1;
        
        var Description = Input.Description.Coalesce();
        
        var CreatedBy = Input.Created_By.Coalesce();
        // The MerusCase placeholder for an unknown creator is replaced with the generic unknown
        // value, so both resolve to the same user reference.
        if (CreatedBy == Settings.MerusCaseUnknown) CreatedBy = Settings.GenericUnknown;

        PacketStatus Status = PacketStatus.Normal;
        
        var Comment = Settings.Imported;

        // Rejected entries are still emitted, marked purged and commented as rejected, not
        // dropped.
        if (Input.Is_Rejected)
        {
            Status = PacketStatus.Purged;
            Comment = Settings.MarkedForImportButRejectedInApi;
        }

        // Serialized once and attached as source content to every packet this entry yields.
        var Source = Input.Serialize();

        // These are separate ifs, not else-ifs, so a ledger type in more than one set yields
        // several packets with the same Id.
        if (LegderEntryTypeEnum.TimeActivities.Contains(LedgerType) && Include_TimeActivity.Includes_Invoice(InvoiceId))
        {
            // Missing or unparseable hours fall back to 0, giving a zero duration; a value such as
            // 1.5 becomes one hour thirty minutes.
            var Duration = Input.Hours.Parse().AsDouble().TryGetValue() ?? 0;
            
            var Rate = Input.Hourly_Rate.Parse().AsDecimal().TryGetValue() ?? 0;

            var Listed = new Frame<TimeActivityPacket>
            {
                Comment = FrameComments.Warning(Comment),
                Original =
                {
                    Status = Status,
                    Id = Id,
                    
                    Description = Description,
                    Date = Date,

                    Duration = TimeSpan.FromHours(Duration),
                    HourlyRate = Rate,
                    
                    Total =
                    {
                        Override = Amount
                    },

                    Parent = PolymorphicIds.From(ParentId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = InvoiceId },
                    User = { Id = UserId },
                    
                    Created =
                    {
                        By = PolymorphicIds.FromUser(CreatedBy)
                    }
                },
                Source =
                {
                    Content = Source
                }
            }.Create();
            
            yield return Listed;
        }

        if (LegderEntryTypeEnum.ExpenseActivities.Contains(LedgerType) && Include_ExpenseActivity.Includes_Invoice(InvoiceId))
        {
            // Quantity and unit cost fall back to 0 when unparseable; the total still comes from
            // the overridden Amount, not from Count times Rate.
            var Quantity = Input.Item_Qty.Parse().AsDecimal().TryGetValue() ?? 0;

            var Cost = Input.Unit_Cost.Parse().AsDecimal().TryGetValue() ?? 0;

            var Listed = new Frame<ExpenseActivityPacket>
            {
                Comment = FrameComments.Warning(Comment),
                Original =
                {
                    Status = Status,
                    Id = Id,

                    Description = Description,

                    Date = Date,
                    Total =
                    {
                        Override = Amount
                    },
                    Unit =
                    {
                        Rate = Cost,
                        Count = Quantity
                    },
                    
                    Parent = PolymorphicIds.From(ParentId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = InvoiceId },
                    User = { Id = UserId },
                    
                    Created =
                    {
                        By = PolymorphicIds.FromUser(CreatedBy)
                    }
                },
                Source =
                {
                    Content = Source
                }
            }.Create();
            
            yield return Listed;
        }

        if (LegderEntryTypeEnum.FeeActivities.Contains(LedgerType) && Include_FeeActivity.Includes_Invoice(InvoiceId))
        {
            // Fee packets carry only the overridden total, with no duration, rate or unit fields.
            var Listed = new Frame<FeeActivityPacket>
            {
                Comment = FrameComments.Warning(Comment),
                Original =
                {
                    Status = Status,
                    Id = Id,

                    Description = Description,

                    Date = Date,
                    Total =
                    {
                        Override = Amount
                    },
                    
                    Parent = PolymorphicIds.From(ParentId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = InvoiceId },
                    User = { Id = UserId },
                    
                    Created =
                    {
                        By = PolymorphicIds.FromUser(CreatedBy)
                    }
                },
                Source =
                {
                    Content = Source
                }
            }.Create();
            
            yield return Listed;
        }
    }
    
    protected override System.Collections.Generic.IAsyncEnumerable<LedgerEntryListJson> GetItemsAsync(System.Threading.CancellationToken Token)
    {
        // The cancellation token is not used here.
        return Cache;
    }
}
