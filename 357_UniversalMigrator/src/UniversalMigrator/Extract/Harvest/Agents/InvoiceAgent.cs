/*
 * Turns each cached invoice record into migration packets: the invoice itself, a link from the
 * invoice to its client contact, and one link per distinct project named on its line items.
 * GetItemsAsync hands the injected cache over as the item stream, and ConvertItemAsync yields zero
 * or more packets for each item. Draft invoices yield nothing. Each kind of output is gated by its
 * own include option. Every relation packet carries the same invoice id string as the invoice
 * packet.
 */
using System.Data;
using Enumerable = System.Linq.Enumerable;

namespace UniversalMigrator.Extract.Harvest.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required JsonCache<InvoiceJson> Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        InvoiceJson Input,
        QueryExtractorInputContext InputContext)
    {
        // Draft invoices are dropped entirely: yield break ends the sequence before any invoice or
        // relation packet is produced.
        if (Input.State == InvoiceJsonState.Draft)
        {
            yield break;
        }

        // Interpolating the numeric id gives the string key shared by the invoice packet and the
        // ArInvoice reference in every relation packet, so id 42 becomes "42" in all of them.
        var id = $"{Input.Id}";
        // The client id is computed before the flag checks but used only by the contact relation
        // below.
        var clientId = GetCompanyId(Input.Client?.Id);

        if (FlagOptions.IsEnabled(Include_ArInvoice, false))
        {
            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = ActiveStatus(Input),
                    Id = id,

                    ReferenceCode = Input.Number.Coalesce(),

                    Subject = Input.Subject.Coalesce(),
                    Description = Input.Notes.Coalesce(),

                    Issued =
                    {
                        At = Input.Issue_Date
                    },

                    Due =
                    {
                        At = Input.Due_Date
                    },

                    Outstanding =
                    {
                        Override = Input.Due_Amount
                    },

                    Total =
                    {
                        Override = Input.Amount
                    },

                    Created =
                    {
                        At = Input.Created_At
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
            }.Create();
        }

        if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedContact, false))
        {
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId([id, MigrationDbContextTables.ContactPacket]),
                    ArInvoice =
                    {
                        Id = id
                    },
                    RelatedTo = PolymorphicIds.FromContact(clientId)
                }
            }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter, false))
        {
            // A null line-item list counts as empty and line items without a project are skipped.
            // Duplicates are removed, so projects 7, 7, null, 9 give one relation each for 7 and
            // 9.
            var matterIds = Input.Line_Items
                .EmptyIfNull()
                .Select(x => x.Project?.Id)
                .WhereIsNotNull()
                .Distinct()
                .ToList();

            foreach (var matterId in matterIds)
            {
                var stringId = $"{matterId}";
                var tableName = MigrationDbContextTables.MatterPacket;

                yield return new Frame<ArInvoiceRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId([id, MigrationDbContextTables.MatterPacket, $"{matterId}"]),
                        ArInvoice =
                        {
                            Id = id
                        },
                        RelatedTo = PolymorphicIds.From(stringId, tableName)
                    }
                }.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache is returned unchanged as the item stream; the cancellation token is not used
        // here.
        return Cache;
    }
}
