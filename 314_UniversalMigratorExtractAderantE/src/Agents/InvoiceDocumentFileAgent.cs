/*
 * For each invoice, finds final-invoice and pre-bill PDFs in period-named folders under the
 * configured content root, matching files by the invoice's reference codes. The matches for each
 * kind are keyed by a version number taken from the file name. For every related contact or
 * matter, the agent yields one document file packet per kind, followed by version packets, each
 * gated by its own include setting. Invoices are read from the invoice cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

/// <summary>
/// Generates document file and version packets from invoice and pre-bill PDF files on disk.
/// The version of each file is the numeric part of its name, and files are linked
/// to the invoice's related contacts and matters.
/// </summary>
internal class InvoiceDocumentFileAgent : Agent<Invoice, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

    /// <summary>
    /// The agent runs only when the base check and the content root setting are both enabled.
    /// </summary>
    protected override bool IsEnabled() => base.IsEnabled() && Include_DocumentContent_RootPath.IsEnabled();

    public required InvoiceCache Invoices { protected get; init; }
    public required InvoiceRelatedContactCache_ByInvoiceId InvoiceRelatedContactCache_ByInvoiceId { protected get; init; }
    public required InvoiceRelatedMatterCache_ByInvoiceId InvoiceRelatedMatterCache_ByInvoiceId { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        // Two source kinds are searched. The "-*" pattern catches versioned files and the ".pdf"
        // pattern catches the unversioned one. For the Bill kind with final code F100 and pre-bill
        // code P7, the destination name is "F100-P7". With no final code it is just "P7".
        ConfigEntry[] Configs =
        [
            new()
            {
                Type = "Invoice",
                SourcePath = Include_DocumentContent_RootPath.JoinPath(["Invoices", $"{Input.Period}"]),
                SourcePathPatterns = [$"{Input.Final_ReferenceCode}-*", $"{Input.Final_ReferenceCode}.pdf"],
                DestName = $"{Input.Final_ReferenceCode}"
            },
            new()
            {
                Type = "Bill",
                SourcePath = Include_DocumentContent_RootPath.JoinPath(["PreBillsPdf", $"{Input.Period}"]),
                SourcePathPatterns = [$"{Input.PreBill_ReferenceCode}-*", $"{Input.PreBill_ReferenceCode}.pdf"],
                DestName = Input.Final_ReferenceCode is null ? $"{Input.PreBill_ReferenceCode}" : $"{Input.Final_ReferenceCode}-{Input.PreBill_ReferenceCode}"
            }
        ];

        // Parents are the related contacts followed by the related matters, as (table, id) pairs.
        // Duplicate pairs are dropped.
        var Parents = InvoiceRelatedContactCache_ByInvoiceId.ByIds[Input.Id]
            .Select(x => (MigrationDbContextTables.ContactPacket, $"{x.Contact_Id}"))
            .Concat(InvoiceRelatedMatterCache_ByInvoiceId.ByIds[Input.Id]
                .Select(x => (MigrationDbContextTables.MatterPacket, $"{x.Matter_Id}")))
            .Distinct()
            .ToList();

        // An invoice with no related contacts or matters still gets its files, through a single
        // parent whose type and id are both null.
        if(Parents.IsEmpty())
        {
            Parents.Add((null, null));
        }

        foreach(var Config in Configs)
        {
            // Maps each parsed version to a file path. Two files with the same version leave only
            // the one enumerated last. For example, "F100.pdf" and "F100-x.pdf" both parse to 0.
            var SourceDirNames = new Dictionary<long, string>();

            if(Directory.Exists(Config.SourcePath))
            {
                foreach(var Pattern in Config.SourcePathPatterns)
                {
                    foreach(string FilePath in Directory.GetFiles(Config.SourcePath, Pattern))
                    {
                        // Everything after the first hyphen in the file name is parsed as the
                        // version. A name with no hyphen, or one whose suffix does not parse,
                        // gets version 0.
                        long Id = Path.GetFileNameWithoutExtension(FilePath).Split('-').Skip(1).Coalesce().Parse().AsLong().TryGetValue(null).GetValueOrDefault();
                        SourceDirNames[Id] = FilePath;
                    }
                }
            }

            // A kind with no matching files, or no folder at all, produces no packets.
            if(SourceDirNames.Any())
            {
                foreach(var Parent in Parents)
                {
                    string ParentType = Parent.Item1;
                    string ParentId = Parent.Item2;

                    // The id combines the invoice id, the parent type and id, and the kind. This
                    // gives each parent a separate document file for Invoice and for Bill.
                    string Id = Frame.AggregateId("Invoice", $"{Input.Id}", ParentType, ParentId, Config.Type);
                    // The highest version marks the latest file. With keys {0, 2, 5}, only version
                    // 5 counts as latest.
                    long  MaxVersion = SourceDirNames.Keys.Max();

                    if(Include_DocumentFile.IsEnabled())
                    {
                        // The file name comes from the kind's destination name, not from the
                        // source file, so every version shares one name.
                        string DocumentFileName = Config.DestName;
                        string DocumentFileExtension = ".pdf";

                        yield return new Frame<DocumentFilePacket>
                        {
                            Original =
                            {
                                Id = Id,
                                Folder =
                                {
                                    RelativePath = FolderNames.InvoicesFolder()
                                },
                                File =
                                {
                                    Name = DocumentFileName,
                                    Extension = DocumentFileExtension
                                },
                                Parent = PolymorphicIds.From(ParentId, ParentType),
                                Created =
                                {
                                    At = Input.Created_At
                                },
                                Updated =
                                {
                                    At = Input.Updated_At
                                }
                            }
                        }.Create();
                    }

                    // A version packet can be yielded even when the document file packet is
                    // disabled. It still refers to the document by the same aggregate id.
                    foreach(var Pair in SourceDirNames)
                    {
                        (long Version, string SourceLocation) = Pair;

                        // The include setting is asked only whether this version is the latest, so
                        // it can keep all versions or just the newest.
                        if(Include_DocumentFileVersion.Includes_Version(Version == MaxVersion))
                        {
                            yield return new Frame<DocumentFileVersionPacket>
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId(Id, $"{Version}"),
                                    DisplayOrder = Version,
                                    Content =
                                    {
                                        FromPath = SourceLocation
                                    },
                                    DocumentFile =
                                    {
                                        Id = Id
                                    }
                                }
                            }.Create();
                        }
                    }
                }
            }
        }
    }

    protected override IAsyncEnumerable<Invoice> GetItemsAsync(CancellationToken Token)
        => Invoices.SafeValues.ToAsyncEnumerable();

    /// <summary>
    /// Holds one source kind: the folder to search, the file-name patterns, and the destination
    /// file name. The debugger display adds the kind's Type.
    /// </summary>
    private record ConfigEntry : DisplayRecord
    {
        public required string Type { get; init; }
        public required string SourcePath { get; init; }
        public required ImmutableArray<string> SourcePathPatterns { get; init; }
        public required string DestName { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
    }
}
