/*
 * Converts each fee activity record into a fee activity packet and into up to two activity tag
 * links, one for the UTBMS activity code and one for the task code. Both outputs pass through the
 * same invoice check from Include_FeeActivity. A record whose invoice fails that check therefore
 * yields nothing, even when the tag link include is enabled. The tag links point back to the fee
 * activity through a polymorphic id typed as a fee activity packet, built from the id computed at
 * the top of ConvertItemAsync.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class FeeActivityAgent : QueryAgent<FeeActivityJson, Include_Any>
{
    public required Include_FeeActivity Include_FeeActivity
    {
        protected get;
        init;
    }
    public required Include_ActivityTagRelatedFeeActivity Include_ActivityTagRelatedFeeActivity
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        FeeActivityJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient
    )
    {
        var FeeActivity_Id = Input.Id ?? Defaults.String;
        var FeeActivity_RelatedTo_PolyType = MigrationDbContextTables.FeeActivityPacket;

        // This check is computed once and gates both branches. Disabling Include_FeeActivity alone
        // still leaves the tag links subject to this invoice check.
        var CanYield = Include_FeeActivity.Includes_Invoice(Input.Invoice_Id);

        if (CanYield && Include_FeeActivity.IsEnabled())
        {
            // The total override prefers Amount_Used, then Amount, then 0. For example, a null
            // Amount_Used and an Amount of 150 gives 150.
            Frame<FeeActivityPacket> NewFeeActivityPacket = new Frame<FeeActivityPacket>()
            {
                Original =
                {
                    Id = FeeActivity_Id,
                    Subject = Input.Subject ?? Defaults.String,
                    Description = Input.Description ?? Defaults.String,
                    Date = Input.Date,
                    Total =
                    {
                        Override = Input.Amount_Used ?? Input.Amount ?? 0,
                    },
                    Parent =
                    {
                        Id = Input.Matter_Id ?? Defaults.String,
                    },
                    ArInvoice =
                    {
                        Id = Input.Invoice_Id ?? Defaults.String,
                    },
                    FeeActivityTemplate =
                    {
                        Id = Input.FeeActivityTemplate_Id ?? Defaults.String,
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.WithMeta(Input);

            yield return NewFeeActivityPacket.CreateIfValid();
        }

        if (CanYield && Include_ActivityTagRelatedFeeActivity.IsEnabled())
        {
            // These constants only tell the two links apart. Frame.AggregateId combines each one
            // with the fee activity id, so the activity code link and the task code link get
            // distinct ids for the same fee activity.
            const string UtbmsActivityCode_Id = "C06F745A-7A61-536D-0FFA-533CC9DB2D1C";
            const string UtbmsTaskCode_Id = "D08B5026-C664-9061-2B97-D7251831841E";

            // A null code id is not skipped. It becomes Defaults.String, and the packet is still
            // built and passed to CreateIfValid.
            foreach ((string Ref, string? Id) in new (string, string?)[]
            {
                (UtbmsActivityCode_Id, Input.UtbmsActivityCode_Id),
                (UtbmsTaskCode_Id, Input.UtbmsTaskCode_Id),
            })
            {
                Frame<ActivityTagRelatedEntityPacket> NewActivityTagRelatedEntityPacket = new Frame<ActivityTagRelatedEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(FeeActivity_Id, Ref),
                        ActivityTag =
                        {
                            Id = Id ?? Defaults.String,
                        },
                        RelatedTo = PolymorphicIds.From(FeeActivity_Id, FeeActivity_RelatedTo_PolyType),
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                }.WithMeta(Input);

                yield return NewActivityTagRelatedEntityPacket.CreateIfValid();
            }
        }
    }
}
