/*
 * Streams typed CSV records out of the export archive that ExportCache provides. The record type
 * decides a fixed entry name inside the zip. That entry is opened, decoded as UTF-8 and parsed by
 * CsvHelper, and each record is yielded as soon as it is read. Because yielding happens inside the
 * using blocks, the archive and readers stay open until the consumer finishes or disposes the
 * enumeration.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using CsvHelper;
using CsvHelper.Configuration;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.EBillity.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;

internal abstract class ExportQuery<TCsv> : AsyncQuery<TCsv>
    where TCsv : notnull
{
    #region Properties

    public required ExportCache Cache { protected get; init; }

    #endregion
    #region Methods

    /// <summary>
    /// Maps the record type to its archive entry name by exact type comparison; for example,
    /// TimeActivityCsv resolves to 09_time_activity.csv, and any unmapped type throws.
    /// </summary>
    protected string GetFileName()
    {
        string ret = "00.json";
        switch (typeof(TCsv))
        {
            case var type when type == typeof(TimeActivityTemplateCsv): ret = "01_time_activity_template.csv"; break;
            case var type when type == typeof(ClientCsv): ret = "02_client.csv"; break;
            case var type when type == typeof(ContactCsv): ret = "03_contact.csv"; break;
            case var type when type == typeof(ExpenseActivityCsv): ret = "04_expense_activity.csv"; break;
            case var type when type == typeof(InvoiceCsv): ret = "05_invoice.csv"; break;
            case var type when type == typeof(InvoicePaymentAllocationCsv): ret = "06_invoice_payment_allocation.csv"; break;
            case var type when type == typeof(InvoicePaymentTransactionCsv): ret = "07_invoice_payment_transaction.csv"; break;
            case var type when type == typeof(MatterCsv): ret = "08_matter.csv"; break;
            case var type when type == typeof(TimeActivityCsv): ret = "09_time_activity.csv"; break;
            case var type when type == typeof(UserCsv): ret = "10_user.csv"; break;
            default: throw new OperationNotImplementedForTypeException<TCsv>();
        };
        return ret;
    }
    protected override async IAsyncEnumerable<TCsv> GetValuesAsync(CancellationToken Token)
    {
        // A null archive, meaning no cache and no default client, produces an empty sequence
        // rather than an error.
        var ResolvedCache = Cache.Value;
        if (ResolvedCache is not null)
        {
            string FileName = GetFileName();

            using (ZipArchive Zip = ZipFile.Open(ResolvedCache.FullPath, ZipArchiveMode.Read))
            {
                // A missing entry is treated as a broken export, and the error names the expected
                // file.
                ZipArchiveEntry Entry = (Zip.GetEntry(FileName)) ?? throw new InvalidOperationException("missing extract csv: " + FileName);
                using (Stream Stream = Entry.Open())
                using (StreamReader Reader = new(Stream, Encoding.UTF8))
                {
                    // The with expression produces a copy of the default reader options, so these
                    // settings stay separate from the shared defaults.
                    CsvReaderOptions Options = DefaultConfiguration.ReaderOptions() with { };
                    using (CsvReader CsvReader = CsvReader.Create(Reader, Options, false))
                    {
                        // The token is passed to CsvHelper, so cancellation can stop parsing
                        // between records.
                        await foreach (TCsv Contact in CsvReader.GetRecordsAsync<TCsv>(Token).DefaultAwait())
                            yield return Contact;
                    }
                }
            }
        }
    }

    #endregion
}
