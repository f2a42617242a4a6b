/*
 * Turns each document register record from a cached query into migration packets: a physical
 * document packet, a document file packet, and a packet for each included file version. Each
 * packet type has its own Include setting, and the file and version packets also need a file
 * document id. The register id, date, status and serialized source are worked out once per record
 * and shared by these packets. Versions are either a single register blob or a list fetched
 * through the API client. Each version is downloaded to a path under "Documents", and any download
 * error is yielded as extra frames ahead of that version's packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Modules;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class LibraryDocumentAgent : Agent<DocumentRegisterGetJson, Include_Any>
{
    public required Activate_LibraryDocumentAgent Activate { protected get; init; }
    public required Include_PhysicalDocument Include_PhysicalDocument { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required Lookups.DocumentRegisterGetQuery Cache { protected get; init; }

    /// <summary>
    /// Both the base check and the Activate check must pass for this agent to run.
    /// </summary>
    protected override bool IsEnabled()
        => base.IsEnabled() && IsEnabledWithout(Activate);

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentRegisterGetJson Input, QueryExtractorInputContext InputContext)
    {
        var DocumentRegisterId = GetDocumentRegisterId(Input.DocumentRegisterId);
        var PacketKind = MigrationDbContextTables.LibraryDocumentPacket;
        // This date is shared by the physical and file packets, so both carry the same value for a
        // record.
        var Date = Input.DocumentDate.Parse().AsDateTimeOffset().TryGetValue();
        var PacketId = GetDocumentPacketId(Input.DocumentPacketId);
        // Only a Deleted value of 0 counts as active; any other value, negative included, archives
        // all packets built from this record.
        var Status = Input.Deleted == 0 ? PacketStatus.Active : PacketStatus.Archived;
        var SerializedData = Serialize(Input);

        if (Include_PhysicalDocument.IsEnabled())
        {
            // Only -1 and 1 map to a stage; 0 or any other value leaves Stage null.
            var Stage = Input.RemovedId switch
            {
                -1 => "Recalled",
                1 => "Destroyed",
                _ => null
            };
            var Created = Input.DocumentStoreDate.Parse().AsDateTimeOffset().TryGetValue();
            // The description joins Memo, Comments and RemovedReason one per line, dropping blank
            // ones, so a record with only a memo gets just that line.
            var Value = new Frame<PhysicalDocumentPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = DocumentRegisterId,
                    Kind = Input.DocumentTypeName.Coalesce(),
                    Stage = Stage,
                    DisplayOrder = Input.DocumentNumberAuto,
                    ReferenceCode = Input.DocumentNumber.Coalesce(),
                    Subject = Input.DocumentDescription.Coalesce(),
                    Description = new[] { Input.Memo, Input.Comments, Input.RemovedReason }.WhereIsNotBlank().JoinLine(),
                    Date = Date,
                    PhysicalFolder = { Id = PacketId },
                    Created = { At = Created },
                },
                Source = { Content = SerializedData },
            }.Create();

            yield return Value;
        }

        // The file and version packets depend on a file document id, but the physical packet above
        // does not.
        if (Input.FileDocumentId.IsNotBlank())
        {
            if (Include_DocumentFile.IsEnabled())
            {
                var (Name, Extension) = FileNames.DeduplicateExtension(Input.FileDocumentName, Input.FileExtension);
                // A name that is empty or begins with the file document id is replaced by the
                // description or type name, with blanks skipped.
                if (Name.AsText().Equals("") ||
                    Name.AsText().StartsWith(Input.FileDocumentId))
                {
                    Name = new[] { Input.DocumentDescription, Input.DocumentTypeName }.WhereIsNotBlank().Coalesce();
                }
                // The file packet reuses the register id and points its Parent at the packet with
                // that id and the LibraryDocumentPacket kind.
                var Value = new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Status = Status,
                        Id = DocumentRegisterId,
                        ReferenceCode = Input.DocumentNumber.Coalesce(),
                        Date = Date,
                        File = { Name = Name, Extension = Extension },
                        Parent = PolymorphicIds.From(DocumentRegisterId, PacketKind),
                    },
                    Source = { Content = SerializedData },
                }.Create();

                yield return Value;
            }

            // Without a default API client, no version packets are produced, even when versions
            // are enabled.
            if (Include_DocumentFileVersion.IsEnabled() &&
                ApiClients.DefaultClient is { } ApiClient and not null)
            {
                List<LibraryDocumentVersion> Versions = [];
                // Stored type 0 gives one register version with display order 1, and type 1 lists
                // versions from the API. Any other value leaves the list empty, so no version
                // packets follow.
                if (Input.FileStoredType == 0)
                {
                    Versions.Add(new()
                    {
                        Type = LibraryDocumentVersionType.Register,
                        Id = Input.FileDocumentId,
                        FileExtension = Input.FileExtension,
                        DisplayOrder = 1
                    });
                }
                // Document: Versions queried using single Document ID
                else if (Input.FileStoredType == 1)
                {
                    // A null response or a missing version list gives an empty sequence and adds
                    // no versions.
                    var Documents = await ApiClient.DocumentVersion.ListAsync(Input.FileDocumentId).DefaultAwait();
                    // Versions are added in listing order, each with its position as its display
                    // order, so the filter keeps the last listed as the current one.
                    foreach (var (Index, Version) in (Documents?.DocumentVersions?.DocumentVersion).EmptyIfNull().WithIndexes().ToList())
                        Versions.Add(new()
                        {
                            Type = LibraryDocumentVersionType.Document,
                            Id = Version.DocumentVersionId,
                            FileExtension = Version.Type,
                            DisplayOrder = Index
                        });
                }

                var IncludedVersions = Include_DocumentFileVersion.Filter(Versions).ToList();

                foreach (var Version in IncludedVersions)
                {
                    // The version id combines the register id with the display order, so versions
                    // of one record stay distinct while their display orders differ.
                    var FileId = Frame.AggregateId(DocumentRegisterId, $"{Version.DisplayOrder}");
                    var Container = Version.Type switch
                    {
                        LibraryDocumentVersionType.Register => ApiClient.DocumentRegisterBlob,
                        LibraryDocumentVersionType.Document => ApiClient.DocumentBlob,
                        _ => throw new NotImplementedException($"Unrecognized Library Document Version Type {Version.Type} while attempting to list versions")
                    };
                    // The last path segment adds the display order and extension to the register
                    // id. For example, order 2 with extension "pdf" gives "2.pdf", while a null or
                    // blank extension leaves just "2".
                    var Path = Include_DocumentContent.JoinPath([
                        "Documents",
                        .. DocumentContentPacket.FolderizeId(Input.DocumentRegisterId),
                        Frame.AggregateId(
                            Input.DocumentRegisterId,
                            new[]
                            {
                                $"{Version.DisplayOrder}",
                                Version.FileExtension ?? "",
                            }.WhereIsNotBlank().JoinDot())
                    ]);

                    var Comparer = new DocumentFileComparer { FullPath = Path };
                    // The download result comes back as an Exception value, which feeds both the
                    // error frames and the packet status below.
                    Exception Exception = await Comparer.AcquireAsync(() => Container.DownloadAsync(Version.Id, Version.FileExtension)).DefaultAwait();

                    // Error frames are keyed by the version id and the version table, and they are
                    // yielded before the version packet they describe.
                    foreach (var Output in Frame.FromExceptions(
                        Exception,
                        FileId,
                        MigrationDbContextTables.DocumentFileVersionPacket))
                        yield return Output;

                    // The version packet is yielded even when the download failed. WithStatus
                    // carries the exception into its status.
                    var Value = new Frame<DocumentFileVersionPacket>
                    {
                        Original =
                        {
                            Id = FileId,
                            DisplayOrder = Version.DisplayOrder,
                            Content = { FromPath = Path },
                            DocumentFile = { Id = DocumentRegisterId },
                        },
                        Source = { Content = Serialize(Version) },
                    }.Create().WithStatus(Exception);

                    yield return Value;
                }
            }
        }
    }

    /// <summary>
    /// Items are read from the injected query cache rather than fetched here.
    /// </summary>
    protected override IAsyncEnumerable<DocumentRegisterGetJson> GetItemsAsync(CancellationToken Token)
        => Cache; // Pre-query data on another thread.
}
