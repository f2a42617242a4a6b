/*
 * Turns time activity records into time activity packets and into relation packets that tie each
 * activity to its activity code and task code tags. Each activity's invoice id is resolved against
 * the bill cache. Include_TimeActivity.Includes_Invoice then decides whether the activity counts
 * as Seltalio billing, and both kinds of output require that. Each kind also has its own enabled
 * switch. Items are streamed from TimeActivityApiQuery.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Extract.SalesForceBase.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{    
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }

    public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

    public required TimeActivityApiQuery Cache { protected get; init; }

    public required BillApiCache Bills { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        string Id = Input.Id ?? "";
        string Entity = MigrationDbContextTables.TimeActivityPacket;

        // The Bills cache is passed in so the activity can be matched to its bill; the resulting
        // id also fills the packet's ArInvoice reference.
        string InvoiceId = GetActivityInvoiceId(Bills, Input);

        bool IsSeltalioBilling = Include_TimeActivity.Includes_Invoice(InvoiceId);

        // Making sure this is included in the configuration!
        if (IsSeltalioBilling && Include_TimeActivity.IsEnabled())
        {
            PacketStatus Status = GetPacketStatus(Input);

            yield return new Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.Name ?? "",
                    Description = Input.seltalio_time__lit_Narrative__c ?? "",
                    Date = Input.seltalio_time__lit_Date__c,
                    Duration = TimeSpan.FromSeconds(Input.seltalio_time__lit_Billing_Duration__c ?? Input.seltalio_time__lit_Duration__c ?? 0),
                    HourlyRate = Input.seltalio_time__lit_Applied_Rate__c ?? 0,
                    IsBillable = Input.seltalio_time__lit_Billable__c,
                    Total = { Override = Input.seltalio_time__lit_Amount_Override__c ?? Input.seltalio_time__lit_Billed_Amount__c ?? 0 },
                    Parent = PolymorphicIds.From(Input.lit_Matter__c ?? "", MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = InvoiceId },
                    User = { Id = Input.OwnerId ?? "" },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.WithMeta(Input).Create();
        }

        if (IsSeltalioBilling && Include_ActivityTagRelatedTimeActivity.IsEnabled())
        {
            // There are two fixed targets, activity code and task code; a missing code id becomes
            // "" in ActivityTag.
            foreach ((string Entity_Target, string? Id_Target) in new[] {
                (MigrationDbContextTables.ActivityCodePacket, Input.seltalio_time__lit_Activity_Code__c),
                (MigrationDbContextTables.ActivityTaskCodePacket, Input.seltalio_time__lit_Task_Code__c),
            })
            {
                // The Id joins the activity id with the target entity type, not the tag id, so the
                // two relations of one activity get distinct keys. RelatedTo points back to this
                // activity, and invalid frames are dropped.
                if (new Frame<ActivityTagRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Entity_Target),
                        ActivityTag = { Id = Id_Target ?? "" },
                        RelatedTo = PolymorphicIds.From(Id, Entity),
                    }
                }.CreateIfValid() is { } Relation)
                {
                    yield return Relation;
                }
            }
        }
    }

    protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
