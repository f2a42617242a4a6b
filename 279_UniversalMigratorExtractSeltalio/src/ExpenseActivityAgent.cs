/*
 * Turns each expense activity record into up to two packets: an expense activity packet and an
 * activity-tag link for its cost code. Records come straight from the injected Cache through
 * GetItemsAsync, and the Bills cache is passed with each record to obtain its invoice id. Both
 * packets are produced only when that invoice id passes the expense include filter, and each also
 * needs its own include switch to be enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

#pragma warning disable CA2007

internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
    public required Include_ExpenseActivity
        Include_ExpenseActivity { protected get; init; }
    public required Include_ActivityTagRelatedExpenseActivity
        Include_ActivityTagRelatedExpenseActivity { protected get; init; }
    public required ExpenseActivityApiQuery
        Cache { protected get; init; }
    public required BillApiCache
        Bills { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ExpenseActivityJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        #pragma warning disable IDE0055

        // A record without an id throws UnreachableException instead of producing a packet with no
        // key.
        var mId = Input.Id ??
                  throw new UnreachableException();

        // This is the table kind of the expense packet itself; the tag link below uses it as the
        // target of RelatedTo.
        var mKind = MigrationDbContextTables.ExpenseActivityPacket;


        var mInvoiceId = GetActivityInvoiceId(
            Bills, Input);


        // This one check gates both blocks below, so an activity whose invoice is excluded yields
        // no packets at all.
        var mIncludesInvoice = Include_ExpenseActivity.Includes_Invoice(

            mInvoiceId);


        if (mIncludesInvoice
            && Include_ExpenseActivity.IsEnabled())
        {
            var
            mStatus = GetPacketStatus(Input);

            // The type text is upper-cased before matching, so the constants must be upper-case to
            // match; a missing type, like any unmatched one, falls to Default.
            var
            mKind_ = (Input.seltalio_time__lit_Type__c?.ToUpperInvariant()) switch {
                SeltalioConstants.ActivityTypeTimeEntry            => ExpenseActivityPacketKind.SoftCost,
                SeltalioConstants.ActivityTypeProgressPaymen       => ExpenseActivityPacketKind.Unknown,
                _                                                => ExpenseActivityPacketKind.Default,
            };


            // Quantity defaults to 0, and Total.Override prefers the billed amount over the plain
            // amount, then 0: billed null and amount 50 gives 50. The `?? null!` forms pass
            // missing values through as null into non-nullable members. Parent links the activity
            // to its matter packet.
            var
            mExpense = new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Status                                   = mStatus,

                    Id                                       = mId,
                    Kind                                     = mKind_,

                    ReferenceCode                            = Input.Name.Coalesce(),

                    Description                              = Input.seltalio_time__lit_Description__c ?? null!,

                    Date                                     = Input.seltalio_time__lit_Date__c,

                    IsBillable                               = Input.seltalio_time__lit_Billable__c,

                    Unit =
                    {
                        Count                                = Input.seltalio_time__lit_Quantity__c ?? 0,
                    },
                    Total =
                    {
                        Override                             =
                            Input.seltalio_time__lit_Billed_Amount__c ??
                            Input.seltalio_time__lit_Amount__c ?? 0,
                    },

                    Parent                                   = PolymorphicIds.From(
                                                                     Input.lit_Matter__c ?? null!,
                                                                     MigrationDbContextTables.MatterPacket),

                    ArInvoice =
                    {
                        Id                                   = mInvoiceId,
                    },

                    User =
                    {
                        Id                                   = Input.OwnerId ?? null!,
                    },
                    VendorContact =
                    {
                        Id                                   = Input.seltalio_time__lit_Vendor__c ?? null!,
                    },
                },

                Source =
                {
                    Content                                  = Serialize(Input),

                    View_Url                                 = GetViewUrl(Input),
                },
            }
            .WithMeta(Input)
            .Create();


            yield return
            mExpense;
        }


        if (mIncludesInvoice
            && Include_ActivityTagRelatedExpenseActivity.IsEnabled())
        {
            // Each tuple pairs a tag type with the record's value for it; the loop emits one link
            // packet per tuple, and only the cost code is listed.
            var mTags = new[]
            {

                (
                    T1: SeltalioConstants.ActivityTagTypeCostCode,

                    T2: Input.seltalio_time__lit_Cost_Code__c
                ),
            };


            foreach (var (T1, T2) in mTags)
            {
                // The id combines the activity id with the tag type, so each activity gets a
                // separate link id for each tag type; RelatedTo points back at the expense
                // activity through mId and mKind.
                var

                mTag = new Frame<ActivityTagRelatedEntityPacket>
                {
                    Original =
                    {
                        Id                               = Frame.AggregateId(mId, T1),

                        ActivityTag =
                        {
                            Id                           = T2 ?? null!,
                        },
                        RelatedTo                        = PolymorphicIds.From(
                                                                 mId, mKind),
                    },
                }
                .CreateIfValid();


                yield return
                mTag;
            }
        }
    }

    /// <summary>
    /// The query cache is returned as-is, so the items are whatever it enumerates.
    /// </summary>
    protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
