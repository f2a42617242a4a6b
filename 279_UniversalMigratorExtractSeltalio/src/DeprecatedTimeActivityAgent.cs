/*
 * Turns each deprecated time activity record from the injected query into a time activity packet
 * linked to its matter, AR invoice, task type and team member. GetItemsAsync streams the query
 * object, and ConvertItemAsync asks the time activity include whether the record's legacy invoice
 * Id is covered before building anything.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Shared;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class DeprecatedTimeActivityAgent : Agent<DeprecatedTimeActivityJson, Include_Any>
{

    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required DeprecatedTimeActivityApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DeprecatedTimeActivityJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient
    )
    {
        var id = Input.Id ?? "BLANK";
        // The result decides inclusion below and is also stored as the packet's ArInvoice Id, so
        // both use the same value.
        var invoiceId = GetLegacyInvoiceId(Input.seltalio_pm__Bill__c);


        if (Include_TimeActivity.Includes_Invoice(invoiceId))
        {
            // The matter is the only parent candidate, so the parent is that matter typed as
            // MatterPacket, or whatever FirstValidOrBlank falls back to when it is not valid.
            var (parentId, parentType) =
                PolymorphicIds.FirstValidOrBlank(
                    (Input.seltalio_pm__Matter__c, MigrationDbContextTables.MatterPacket)
                );

            var frame = new Frame<TimeActivityPacket>
            {
                Original =
                {
                    Status = GetPacketStatus(Input),
                    Id = id,
                    ReferenceCode = Input.Name ?? "BLANK",
                    Description = new[] {
                        Input.seltalio_pm__Time_Entry_Description_Long__c,
                        Input.seltalio_pm__Time_Entry_Description__c,
                        Input.seltalio_pm__Note__c
                    }.WhereIsNotBlank().Coalesce(),
                    Date = Input.seltalio_pm__Date__c,
                    Duration = TimeSpan.FromHours(Input.seltalio_pm__Duration__c ?? 0),
                    HourlyRate = Input.seltalio_pm__Rate__c ?? 0,
                    IsBillable = Input.seltalio_pm__Billable__c,
                    Total =
                    {
                        Override = Input.seltalio_pm__Amount__c
                    },
                    Parent = PolymorphicIds.From(parentId, parentType),
                    ArInvoice =
                    {
                        Id = invoiceId
                    },
                    TimeActivityTemplate =
                    {
                        Id = Input.seltalio_pm__Task_Type__c ?? "BLANK"
                    },
                    User =
                    {
                        Id = Input.seltalio_pm__Team_Member__c ?? "BLANK"
                    },
                }
            };
            frame.Source.Content = Serialize(Input);
            frame.Source.View_Url = GetViewUrl(Input);
            yield return frame.WithMeta(Input).Create();
        }
    }

    protected override IAsyncEnumerable<DeprecatedTimeActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
