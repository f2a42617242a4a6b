/*
 * Reads cached Clio bills and turns each one that passes the kind and state filter into migration
 * frames. GetItemsAsync supplies the filtered bills, and ConvertItemAsync turns each bill into up
 * to three kinds of frame: the invoice itself, a link to its client contact, and one link per
 * referenced matter. Each kind is controlled by its own include switch. The bill Id, as a string,
 * is the invoice key that the link frames point back to.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class InvoiceAgent : Agent<BillJson, Include_Any>
{
    /// <summary>
    /// Its ApiClient's bill cache is the only source GetItemsAsync reads.
    /// </summary>
    public required BillSynchronizer
        Bills
    { protected get; init; }

    public required Include_ArInvoice
        Include_ArInvoice
    { protected get; init; }

    public required Include_ArInvoiceRelatedContact
        Include_ArInvoiceRelatedContact
    { protected get; init; }

    public required Include_ArInvoiceRelatedMatter
        Include_ArInvoiceRelatedMatter
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        BillJson Input,
        QueryExtractorInputContext
            InputContext,
        CachedApiClient
            ApiClient)
    {
        // This one string is both the invoice frame's Id and the ArInvoice.Id of every link frame,
        // so links join to their invoice.
        string
            Id
                = $"{Input.Id}";
        // The three include checks are independent, so link frames can be emitted even when the
        // invoice frame is switched off.
        if (Include_ArInvoice.IsEnabled())
        {
            Frame<ArInvoicePacket> Frame = new();
            Frame.Original.Id = Id;
            // A null Number is parsed as an empty string rather than passed on as null.
            Frame.Original.DisplayOrder = (Input.Number ?? "").Parse().AsLong().TryGetValue();
            Frame.Original.ReferenceCode = Input.Number ?? "";
            Frame.Original.Subject = Input.Subject ?? "";
            Frame.Original.Description = Input.Memo ?? "";
            Frame.Original.Due.At = Input.Due_At;
            Frame.Original.Outstanding.Override = Input.Due;
            Frame.Original.Total.Override = Input.Total;
            // A null User interpolates to an empty string, so FromUser receives "".
            Frame.Original.Created.By = PolymorphicIds.FromUser($"{Input.User?.Id}");
            Frame.Source.Content = Serialize(Input);
            Frame.Source.View_Url = GetViewUrl(Input);
            yield return Frame.WithMeta(Input).Create();
        }
        if (Include_ArInvoiceRelatedContact.IsEnabled())
        {
            // A null Client gives an empty Contact, and the link frame is still emitted.
            string
                Contact
                    = $"{Input.Client?.Id}";
            // The link key combines invoice Id, target table and contact Id, so each
            // invoice-contact pair gets its own key.
            yield return new Frame<ArInvoiceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Id, MigrationDbContextTables.ContactPacket, Contact),
                    ArInvoice =
                    {
                        Id = Id
                    },
                    RelatedTo = PolymorphicIds.FromContact(Contact),
                }
            }.Create();
        }
        if (Include_ArInvoiceRelatedMatter.IsEnabled())
        {
            // A null Matters list yields no matter links.
            foreach (IdReferenceJson<long, MatterJson> Matter in Input.Matters.EmptyIfNull())
            {
                string
                    MatterId
                        = $"{Matter.Id}";
                yield return new Frame<ArInvoiceRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, MigrationDbContextTables.MatterPacket, MatterId),
                        ArInvoice =
                        {
                            Id = Id
                        },
                        RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    }
                }.Create();
            }
        }
    }

    protected override async IAsyncEnumerable<BillJson> GetItemsAsync(
        CancellationToken
            Token)
    {
        // Without an API client the sequence is empty.
        if (Bills.ApiClient is { } MyEntityClient)
        {
            List<BillKind>
                MyBillKinds
                    = BillKinds.Trust.ToList();
            List<BillState>
                MyBillStates
                    = BillStates.Finalized.ToList();
            BillJson?
                Item
                    = null;
            // Keeps bills whose Kind is not in BillKinds.Trust and whose State is in
            // BillStates.Finalized; the leading true only starts the chain.
            foreach ((long Key, BillJson Value) in await MyEntityClient.Bills.Cache.WhereJsonAsync(Storage
                                => true
                                && !MyBillKinds.Contains(Storage.Kind)
                                && MyBillStates.Contains(Storage.State)).DefaultAwait())
            {
                yield return Item
                    = Value;
            }
        }
    }
}
