/*
 * Converts anticipated disbursements read from LeapDesktop into expense activity packets.
 * GetItemsAsync supplies groups from the injected Cache query. ConvertItemAsync fetches each
 * listed disbursement's detail through the default API client and passes it to ConvertItemsAsync,
 * which yields at most one packet per item. The required properties must be set when the agent is
 * created.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class AnticipatedDisbursementAgent
: Agent<ListAnticipatedDisbursementResponseJson, Include_ExpenseActivity>
{
    required public FirmUserCache               Users
    { protected get; init; }

    required public AnticipatedDisbursementApiQuery   Cache
    { protected get; init; }

    /// <summary>
    /// Used in ConvertItemsAsync when resolving the supplier card of each disbursement into a
    /// vendor id.
    /// </summary>
    required public DemotedCardCache_ByCardId  DemotedCards
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (ListAnticipatedDisbursementResponseJson Group, QueryExtractorInputContext InputContext)
    {
        var connexion = ApiClients.DefaultClient;

        // With no default client configured, every group yields nothing.
        if(connexion is not null)
        {
            // A null disbursement list is treated as empty, so the group yields no items.
            foreach(var input in Group.AnticipatedDisbursementList.EmptyIfNull())
            {
                // Items whose detail call returns no AnticipatedDisbursement are skipped silently.
                if(await connexion.AnticipatedDisbursement.GetAsync(input.Id) is { AnticipatedDisbursement: { } detail } )
                {
                    await foreach(var item in this.ConvertItemsAsync(Group, input, detail))
                     { yield return item; }
                }
            }
        }
    }

    protected async IAsyncEnumerable<object> ConvertItemsAsync(ListAnticipatedDisbursementResponseJson Group, AnticipatedDisbursementJson Input, GetAnticipatedDisbursementJson Detail)
    {
        var id                  = GetAnticipatedDisbursementId(Input.Id               );
        var matterId            = GetMatterId                 (Group.MatterId );
        var invoiceId         = GetInvoiceId                (Detail.InvoiceGuid             );
        // Only the NotBillable mode clears the flag; every other billing mode counts as billable.
        var billable            = (Input.BillingMode == BillingModes.NotBillable) is false;

        // Disbursements whose invoice the options exclude produce no packet.
        if(Options.Includes_Invoice(invoiceId))
        {
            var userId              = GetStaffId                  (Detail.CreatedByStaffId        );
            // One unit at the ex-tax amount makes the unit total equal the amount, e.g. 250 gives
            // 1 × 250; a missing amount becomes 0. Total is overridden with the same value.
            var count               = 1;
            var rate                = Detail.AmountExTax ?? 0;
            var content             = Serialize(new RawContentJson{ Item = Input, Detail = Detail });
            // The detail's description wins over the list item's; blanks are skipped and the first
            // remaining value is used.
            var description         = new[]{ Detail.BillingDescription , Input.BillingDescription   }.WhereIsNotBlank().Coalesce();
            // Without a transaction number a random integer is used, so the reference code can
            // differ between runs.
            var referenceCode       = Detail.TransactionNumber      ?? Util.Numbers.RandomInt().ToString();
            var vendorId            = GetCardId                   (Input.SupplierCardGUID         , DemotedCards );

            yield return new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id                      = id,
                    ReferenceCode           = referenceCode,
                    Description             = description,
                    Date                    = Input.TransactionDate,
                    IsBillable              = billable,
                    Total                   = { Override = rate  },
                    Unit                    = { Rate     = rate, Count = count  },
                    Parent                  = { Type     = MigrationDbContextTables.MatterPacket, Id = matterId },
                    ArInvoice               = { Id       = invoiceId },
                    User                    = { Id       = userId      },
                    VendorContact           = { Id       = vendorId    },
                    Status                  = Input.Deleted ? PacketStatus.Deleted : default,
                },
                Source =
                {
                    Content                 = content                          ,
                },
            }
            .Create();
        }
    }

    /// <summary>
    /// The injected query is itself the enumerable of groups fed to ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<ListAnticipatedDisbursementResponseJson> GetItemsAsync(System.Threading.CancellationToken Token)
     => Cache;
}
