/*
 * Turns each invoice from the cached invoice query into migration packets. First comes an invoice
 * packet. Then, for the invoice's contact and for each detail line's matter, it emits a
 * related-entity link, a document file record and a PDF file version taken from the invoice
 * download API. GetItemsAsync supplies invoices from Cache, and ConvertItemAsync yields packets
 * lazily, with each packet kind gated by its Include switch. All packets for one related entity
 * share a single aggregated id.
 */
using System.Data;

using HtmlAgilityPack;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, UniversalMigrator.Agents.Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice { protected get; init; }

    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    public required InvoiceApiQuery Cache { protected get; init; }

    /// <summary>
    /// Capped at the web-request limit because each converted invoice may call the invoice download
    /// API.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // Used both as the invoice packet id and as the ArInvoice reference on every
        // related-entity link.
        string invoiceId = AgentHelpers.GetInvoiceId(Input.Id);

        if (Include_ArInvoice.IsEnabled())
        {
            var status = AgentHelpers.GetPacketStatus(Input);

            // Missing AmountDue or BillTotal become 0, and the HTML description is stored as plain
            // text.
            var packet = new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = status,
                    Id = invoiceId,
                    ReferenceCode = $"{Input.InvoiceNo}",

                    Description = Input.Description.FromHtmlToTxt(),

                    Due =
                    {
                        At = Input.DueDate
                    },
                    Issued =
                    {
                        At = Input.IssueDate
                    },
                    Outstanding =
                    {
                        Override = Input.AmountDue ?? 0,
                    },
                    Total =
                    {
                        Override = Input.BillTotal ?? 0,
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return packet.WithMeta(Input).Create();
        }


        // The contact entry is prepended, so it is handled before the matters, and the sequence
        // then passes through AllValid. For example, a contact with two detail lines gives up to
        // three passes. Null Details leave only the contact.
        foreach (var item in Input.Details.EmptyIfNull().Select(x => (Id: AgentHelpers.GetMatterId(x.Matter?.Id), PacketType: MigrationDbContextTables.MatterPacket)).Prepend((Id: AgentHelpers.GetContactId(Input.Contact?.Id), PacketType: MigrationDbContextTables.ContactPacket)).AllValid())
        {
            // Built from invoice id, packet type and entity id, this id is shared by the link,
            // file and version packets of this pass, so the version's DocumentFile reference
            // points at the file packet yielded just above.
            var expectedRelatedEntityId = Frame.AggregateId(invoiceId, item.PacketType, item.Id);
            // The link is emitted when either switch includes this packet type.
            if (Include_ArInvoiceRelatedContact.Includes_Child(item.PacketType) || Include_ArInvoiceRelatedMatter.Includes_Child(item.PacketType))
            {
                var partyPacket = new Frame<ArInvoiceRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = expectedRelatedEntityId,
                        ArInvoice = { Id = invoiceId },
                        RelatedTo = PolymorphicIds.From(item.Id, item.PacketType)
                    }
                };

                yield return partyPacket.CreateIfValid();
            }

            // Every related entity gets a file named after the invoice number, e.g. "Invoice
            // #1001" with extension ".pdf".
            string content = $"Invoice #{Input.InvoiceNo}";
            string extension = ".pdf";

            if (Include_DocumentFile.IsEnabled())
            {
                var meta = new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = expectedRelatedEntityId,
                        Folder =
                        {
                            RelativePath = FolderNames.InvoicesFolder()
                        },
                        File =
                        {
                            Name = content,
                            Extension = extension,
                        }
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input)
                    }
                };

                yield return meta.Create();
            }

            // With versions disabled nothing is downloaded, and the loop moves to the next related
            // entity.
            if (Include_DocumentFileVersion.IsEnabled() == false)
                continue;

            // The path depends only on the invoice id, ending in "{Id}-.pdf", so all passes for
            // one invoice target the same cached file.
            var docFullPath = Include_DocumentContent_CachePath.JoinPath([nameof(LollyLaw), .. DocumentContentPacket.FolderizeId(Input.Id), $"{Input.Id}-{extension}"]);

            var comparer = new DocumentFileComparer
            {
                FullPath = docFullPath,
                Created_At = Input.CreatedDate,
                Updated_At = Input.UpdatedDate,
            };

            // The download is passed as a delegate, so the comparer controls whether it runs, and
            // the outcome comes back as an error value instead of an exception.
            var error = await comparer.AcquireAsync(() => AgentContext.ApiClient.Invoice.DownloadAsync(Input.Id, InputContext.Token)).DefaultAwait();
            // Any errors are yielded as frames under this entity's id and the file-version table,
            // before the version packet itself.
            foreach (var result in Frame.FromExceptions(error, expectedRelatedEntityId, MigrationDbContextTables.DocumentFileVersionPacket))
            {
                yield return result;
            }

            var fileVersion = new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = expectedRelatedEntityId,
                    Content =
                    {
                        FromPath = docFullPath
                    },
                    DocumentFile = { Id = expectedRelatedEntityId }
                }
            };

            // The version packet is yielded even after a failed download, carrying a status
            // derived from the error.
            yield return fileVersion.Create().WithStatus(error);
        }
    }

    /// <summary>
    /// Invoices are streamed directly from the injected query.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
