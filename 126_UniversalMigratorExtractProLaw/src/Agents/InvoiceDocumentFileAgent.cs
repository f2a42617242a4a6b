/*
 * Turns each legacy invoice document into two packets: a PDF document-file entry in the invoices
 * folder under its matter, and a latest-version entry whose content is read from the configured
 * invoice image folder. Each packet is emitted only when its include setting is enabled. Both
 * share one aggregate Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class InvoiceDocumentFileAgent : Agent<InvoiceDocument, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    public required InvoiceImageFolderSettingCache InvoiceImageFolderSetting { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceDocument Input, QueryExtractorInputContext InputContext)
    {
        // The Id combines the document type name, the document's own Id and its matter. Because
        // the version packet's DocumentFile reference uses this same Id, it resolves to the file
        // packet built here.
        string Id = AggregateId(nameof(InvoiceDocument), Input.Id, MigrationDbContextTables.MatterPacket, Input.MatterId);
        DateTimeOffset Created = Input.Date;

        if (Include_DocumentFile.IsEnabled())
        {
            // An IdNumeric of 42 gives the file name Invoice-42, with the extension .pdf.
            string PrimaryName = $"Invoice-{Input.IdNumeric}";
            string PrimaryExtension = ".pdf";

            Frame<DocumentFilePacket> Packet = new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Id = Id,
                    Folder = { RelativePath = FolderNames.InvoicesFolder() },
                    File = { Name = PrimaryName, Extension = PrimaryExtension },
                    Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                    Created = { At = Created },
                }
            }.Create();

            yield return Packet;
        }

        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            // If the setting or its value is missing, the base falls back to empty. A FileName of
            // scan.pdf then becomes \scan.pdf, while a base of C:\Img gives C:\Img\scan.pdf.
            string SecondarySourceBase = InvoiceImageFolderSetting.Value?.Value ?? string.Empty;
            string SecondarySourcePath = SecondarySourceBase + @"\" + Input.FileName;

            Frame<DocumentFileVersionPacket> Packet = new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = Id,
                    Content = { FromPath = SecondarySourcePath },
                    DocumentFile = { Id = Id },
                    Created = { At = Created },
                }
            }.Create();

            yield return Packet;
        }
    }
}
