/*
 * Turns each TimeSolv invoice record into migration packets. GetItemsAsync hands the
 * InvoiceApiQuery to the base Agent as the item source, and ConvertItemAsync is called once per
 * record. Each call yields up to three kinds of packet, each gated by its own include flag: the
 * invoice itself, one matter link per project on the invoice, and one contact link to the client.
 * Every packet carries the invoice id, so links point back to the invoice.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
    #region Flags

    public required Include_ArInvoice                 Include_ArInvoice                 { protected get; init; }
    public required Include_ArInvoiceRelatedContact   Include_ArInvoiceRelatedContact   { protected get; init; }
    public required Include_ArInvoiceRelatedMatter    Include_ArInvoiceRelatedMatter    { protected get; init; }

    #endregion

    #region Services

    public required InvoiceApiQuery Cache { protected get; init; }

    #endregion

    #region Overrides

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        // The invoice Id is formatted once and reused as the key of every packet from this record,
        // so the invoice and its links always agree.
        var Id = $"{Input.Id}";

        if (Include_ArInvoice.IsEnabled())
        {
            var ArInvoice = new Frame<ArInvoicePacket>();
            ArInvoice.Original.Id            = Id;
            ArInvoice.Original.ReferenceCode = $"{Input.InvoiceNumber}";
            // A missing reference gives an empty description rather than null.
            ArInvoice.Original.Description   = Input.Reference ?? "";
            ArInvoice.Original.Due.At        = Input.Date;
            ArInvoice.Original.Outstanding   .Override        = Input.BalanceDue;
            ArInvoice.Original.Total         .Override        = Input.InvoiceAmount;
            ArInvoice.Source.Content                          = Serialize(Input);
            yield return ArInvoice.WithMeta(Input)
                                  .Create();
        }

        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            // Each project yields one link, and the project list passes through EmptyIfNull first.
            // Frame.AggregateId combines the invoice id and the project id, so an invoice tied to
            // several matters gets a distinct id for each link.
            foreach (var Item in Input.Projects.EmptyIfNull())
            {
                var Packet    = new Frame<ArInvoiceRelatedEntityPacket>();
                Packet.Original.Id              = Frame.AggregateId(Id, $"{Item.ProjectId}");
                Packet.Original.ArInvoice.Id    = Id;
                Packet.Original.RelatedTo       = PolymorphicIds.From($"{Item.ProjectId}", MigrationDbContextTables.MatterPacket);
                yield return Packet.Create();
            }
        }

        if (Include_ArInvoiceRelatedContact.IsEnabled())
        {
            var Client = ClientContactId(Input.ClientId);
            var Packet                     = new Frame<ArInvoiceRelatedEntityPacket>();
            // This link uses the invoice id itself as its own id, so each invoice has exactly one
            // contact link.
            Packet.Original.Id            = Id;
            Packet.Original.ArInvoice.Id  = Id;
            Packet.Original.RelatedTo     = PolymorphicIds.FromContact(Client);
            yield return Packet.Create();
        }
    }

    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
    {
        // The query object is itself the async stream of invoices, and the cancellation token is
        // not passed to it.
        return Cache;
    }

    #endregion
}
