/*
 * Turns one QuickBooks invoice record into a stream of migration packets, each gated by its own
 * include switch. In order it yields a PDF document file attached to the invoice, that PDF's
 * downloaded version, the invoice itself, contact and matter links, and custom field values. The
 * packets are tied together only by ids: the raw invoice id and a prefixed form used for the
 * document file.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Intuit.Ipp.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal class InvoiceAgent
  : Agent<InvoiceJson, Include_Any>
{
  public required Include_ArInvoice                Include_ArInvoice                { protected get; init; }
  public required Include_ArInvoiceRelatedContact  Include_ArInvoiceRelatedContact  { protected get; init; }
  public required Include_ArInvoiceRelatedMatter   Include_ArInvoiceRelatedMatter   { protected get; init; }
  public required Include_ArInvoiceCustomFieldValue Include_ArInvoiceCustomFieldValue { protected get; init; }
  public required Include_DocumentFile             Include_DocumentFile             { protected get; init; }
  public required Include_DocumentFileVersion       Include_DocumentFileVersion       { protected get; init; }
  public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

  protected override async IAsyncEnumerable<object?> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
  {
    // A missing QuickBooks id becomes an empty string, so every id derived below is still built
    // from it.
    var id = Input.Id                                                                   ?? String.Empty;
    var TABLE_NAME = MigrationDbContextTables.ArInvoicePacket;
    // The prefixed id belongs to the document file; the file version points back to it, while the
    // invoice, links and custom values use the raw id.
    var ID = Frame.PrefixId($"{nameof(ArInvoicePacket)}", id);
    // Both ids come from the same customer reference, so the contact link and the matter link
    // target the same source id in different tables.
    var partyId = Input.CustomerId?.Id                                                        ?? String.Empty;
    var customerId = Input.CustomerId?.Id                                                        ?? String.Empty;

    if (Include_DocumentFile.IsEnabled())
    {
      var file = new Frame<DocumentFilePacket>();
      file.Original.Id                        = ID;
      file.Original.File.Name                 = $"{nameof(DocumentFilePacket)}_{Input.ReferenceCode}";
      file.Original.File.Extension            = "pdf";
      // The PDF's parent is the invoice row, addressed by raw id plus the invoice table.
      file.Original.Parent                    = PolymorphicIds.From(id, TABLE_NAME);

      yield return file.WithMeta(Input).Create();
    }

    if (Include_DocumentFileVersion.IsEnabled())
    {
      // The cache path is the cache root, then "Invoices", then folders derived from the id, then
      // "{id}.pdf".
      var cachedFilePath = this.Include_DocumentContent_CachePath.JoinPath(["Invoices", .. DocumentContentPacket.FolderizeId(Input.Id), $"{Input.Id}.pdf"]);

      var fileComparer = new DocumentFileComparer
      {
        FullPath   = cachedFilePath,
        Created_At = Input.Meta?.Created_At,
        Updated_At = Input.Meta?.Updated_At,
      };

      // The comparer gets the cache path, the invoice timestamps and the download call; what comes
      // back is an exception value that is reused twice below.
      var skipCacheException = await fileComparer.AcquireAsync(() => ApiClient.Invoice.DownloadAsync(Input)).DefaultAwait();
      var exceptionFailures  = Frame.FromExceptions(skipCacheException, id, MigrationDbContextTables.DocumentFileVersionPacket);

      // Failure packets come before the version, and the version is still yielded afterwards with
      // that same exception as its status.
      foreach (var fail in exceptionFailures)
        yield return fail;

      var version = new Frame<DocumentFileVersionPacket>();
      version.Original.Id                       = id;
      version.Original.Content.FromPath        = cachedFilePath;
      version.Original.DocumentFile.Id         = ID;

      yield return version.WithMeta(Input).Create().WithStatus(skipCacheException);
    }

    if (Include_ArInvoice.IsEnabled())
    {
      var invoice = new Frame<ArInvoicePacket>();
      invoice.Original.Id                       = id;
      // Only a reference code that parses as a whole number, such as "1042", gives a display
      // order.
      invoice.Original.DisplayOrder             = Input.ReferenceCode.Parse().AsLong().TryGetValue();
      invoice.Original.ReferenceCode            = Input.ReferenceCode                      ?? String.Empty;
      invoice.Original.Description              = Input.Note                               ?? String.Empty;
      // Due and issue dates are both stamped with the configured target time zone.
      invoice.Original.Due.At                   = Input.DueDate.WithTimeZone(Target_TimeZone.Value);
      invoice.Original.Issued.At                = Input.Date.WithTimeZone(Target_TimeZone.Value);
      invoice.Original.Outstanding.Override     = Input.Balance;
      invoice.Original.Total.Override           = Input.Total;
      invoice.Source.Content                    = Serialize(Input);
      invoice.Source.View_Url                   = GetViewUrl(Input);

      yield return invoice.WithMeta(Input).Create();
    }

    // Each entry pairs a switch with a target id and table, so adding a relation kind means adding
    // one row here.
    var relatedEntities = new (bool enabled, string relatedId, string relatedTable)[]
    {
      (Include_ArInvoiceRelatedContact.IsEnabled(), partyId, MigrationDbContextTables.ContactPacket),
      (Include_ArInvoiceRelatedMatter.IsEnabled(),  customerId, MigrationDbContextTables.MatterPacket),
    };

    foreach (var r in relatedEntities)
    {
      if (r.enabled is false)
        continue;

      var relation = new Frame<ArInvoiceRelatedEntityPacket>();
      // The relation id combines the invoice id and the target table, so an invoice gets one
      // distinct link id per table.
      relation.Original.Id                      = Frame.AggregateId(id, r.relatedTable);
      relation.Original.ArInvoice.Id           = id;
      relation.Original.RelatedTo               = PolymorphicIds.From(r.relatedId, r.relatedTable);

      yield return relation.CreateIfValid();
    }

    if (Include_ArInvoiceCustomFieldValue.IsEnabled())
    {
      foreach (var custom in Input.CustomFieldValues.EmptyIfNull())
      {
        // The definition id is looked up from the field's name and type; the value id combines it
        // with the invoice id, giving one value per definition per invoice.
        var ccId = GetInvoiceCustomFieldDefinitionId(custom.CustomFieldDefinitionName, custom.Type);

        var relation = new Frame<CustomFieldValuePacket>();
        relation.Original.Id                      = Frame.AggregateId(ccId, id);
        relation.Original.Value                   = custom.Value                           ?? String.Empty;
        relation.Original.Parent                  = PolymorphicIds.From(id, TABLE_NAME);
        relation.Original.CustomFieldDefinition.Id = ccId;

        yield return relation.CreateIfValid();
      }
    }
  }
}
