/*
 * Converts each invoice record into up to four packets: the invoice itself, a link from the
 * invoice to its matter, and one billed fee line and one billed expense line. GetItemsAsync hands
 * back the Cache query as the item source, and ConvertItemAsync yields each packet lazily as a
 * created Frame. The four init-only Include options decide which packets appear. Fee and expense
 * lines also need the option to include that invoice id and a positive amount.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice
    {
        protected get;
        init;
    }

    public required Include_FeeActivity_Billed Include_FeeActivity_Billed
    {
        protected get;
        init;
    }

    public required Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed
    {
        protected get;
        init;
    }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter
    {
        protected get;
        init;
    }

    public required InvoiceApiQuery Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(InvoiceJson Input, AgentContext InputContext)
    {
        // The numeric id is formatted as a string and used as the invoice's Id and ReferenceCode
        // and as the key the other packets point back to; for example, id 42 becomes "42", while
        // DisplayOrder keeps the number.
        var InvoiceId = $"{Input.Id}";
        var MatterId = GetMatterId(Input.MatterId);
        // The one invoice date serves as due date, created date and the date of both activity
        // lines.
        var Date = Input.Date;

        // Amount sets the invoice total and Balance its outstanding amount; Input.Cost, used
        // further down, is a separate field that feeds only the expense line.
        var Cost = Input.Amount;
        var Outstanding = Input.Balance;

        if (FlagOptions.IsEnabled(Include_ArInvoice, false))
        {
            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Id = InvoiceId,
                    DisplayOrder = Input.Id,
                    ReferenceCode = InvoiceId,
                    Due =
                    {
                        At = Date,
                    },
                    Outstanding =
                    {
                        Override = Outstanding,
                    },
                    Total =
                    {
                        Override = Cost,
                    },
                    Created =
                    {
                        At = Date,
                    }
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }

        // The polymorphic id tags the matter id with the matter packet table, so the link targets
        // a matter row rather than some other kind of entity.
        if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter, false))
        {
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = InvoiceId,
                    ArInvoice =
                    {
                        Id = InvoiceId
                    },
                    RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                },
            }.Create();
        }

        // All of an invoice's fees become a single activity whose id is built from the invoice id
        // and "Fee"; fees of zero or less, or an invoice the option excludes, yield nothing.
        if (Include_FeeActivity_Billed.Includes_Invoice(InvoiceId) && Input.Fees > decimal.Zero)
        {
            yield return new Frame<FeeActivityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(InvoiceId, "Fee"),
                    Description = "Fees: " + InvoiceId,
                    Date = Date,
                    Total =
                    {
                        Override = Input.Fees
                    },
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = InvoiceId
                    }
                }
            }.Create();
        }

        // Same pattern as the fee line, with the "Cost" suffix keeping the expense id distinct
        // from the fee id built from the same invoice id.
        if (Include_ExpenseActivity_Billed.Includes_Invoice(InvoiceId) && Input.Cost > decimal.Zero)
        {
            yield return new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(InvoiceId, "Cost"),
                    Description = "Expenses: " + InvoiceId,
                    Date = Date,
                    Total =
                    {
                        Override = Input.Cost
                    },
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = InvoiceId
                    }
                }
            }.Create();
        }
    }

    /// <summary>
    /// The Cache query is returned as the item stream without being wrapped or filtered.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
