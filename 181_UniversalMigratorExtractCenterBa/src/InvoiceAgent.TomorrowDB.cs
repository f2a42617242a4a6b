/*
 * Turns each extracted invoice record into migration packets: the invoice itself, links to its
 * contact and matter, a document file, and a document file version whose text comes from a
 * download into a cache path. GetItemsAsync streams the records using the resolved definition.
 * ConvertItemAsync reads the columns named by that definition's field map and builds each packet
 * only when its include switch is enabled. It yields the packets in a fixed order. A failed
 * download is yielded as exception frames and is also attached as status to the version packet.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Extract.CenterBase.Agents
{
    using Common.CenterBase;
    using Include = Include_Any;

    internal class InvoiceAgent : DefinitionAgentBase<Include>
    {
        /// <summary>
        /// Each required include switch gates one packet kind through IsEnabled(). A disabled
        /// switch skips only that packet; the other packets built from the same record are still
        /// produced.
        /// </summary>
        public required Include_ArInvoice Include_ArInvoice { protected get; init; }
        public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
        public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
        public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

        /// <summary>
        /// Supplies both the definition value and the field map that names the source columns to
        /// read. ConvertItemAsync produces nothing for a record when Value or its Fields is null.
        /// </summary>
        public required ResolvedInvoiceDefinitionCache Definition { protected get; init; }
        protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(System.Threading.CancellationToken Token)
        {
            // Streams the records using the definition's value and field list, passing the
            // caller's cancellation token through.
            return ExtractItemsAsync(Definition.Value, Definition.Fields, null, null, Token);
        }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
        {
            // The id derived by GetInvoiceId is reused as the id of the invoice, document file and
            // version packets. The version packet also uses it as its DocumentFile.Id, which ties
            // the three packets together.
            var __Id = GetInvoiceId(Input.Id); var __Fields = Definition.Value?.Fields;
            if (__Fields is null)
            {
                yield break;
            }

            //Migration Tables
            var __ApiClient = ApiClients.DefaultClient;
            // Only the download below uses the client, yet a missing default client stops the
            // whole record. In that case not even the invoice packet is yielded.
            if (__ApiClient is null)
            {
                yield break;
            }
            // Both ids feed the related-entity links and also the choice of parent for the
            // document file.
            var ContactId = GetContactId(Input.TryGetString(__Fields.ClientId));
            var MatterId = GetMatterId(Input.TryGetString(__Fields.MatterId));

            //Basic Fields
            var __ReferenceCode = Input.TryGetString(__Fields.ReferenceCode).Coalesce();
            var __Subject = Input.TryGetString(__Fields.Name).Coalesce();
            var __Description = Input.TryGetString(__Fields.Description).Coalesce();

            // The created and updated timestamps are shared by every packet below and by the cache
            // comparer.
            var __Created_At = Input.TryGetDateTimeOffset(__Fields.Created_At);
            var __Created_By = Input.TryGetString(__Fields.Created_By).Coalesce();

            var __Updated_At = Input.TryGetDateTimeOffset(__Fields.Updated_At);
            //Create ArInvoicePacket
            if (Include_ArInvoice.IsEnabled())
            {
                // Outstanding and Total become 0 when TryGetDecimal yields null for the balance or
                // total column.
                var __Packet = new Frame<ArInvoicePacket>()
                {
                    Original =
                    {
                        Id = __Id,
                        ReferenceCode = __ReferenceCode,
                        Subject = __Subject,
                        Description = __Description,
                        Due = {
                            At=Input.TryGetDateTimeOffset(__Fields.Due_At)
                        },
                        Issued =
                        {
                            At =Input.TryGetDateTimeOffset(__Fields.Issued_At)
                        },
                        Outstanding =
                        {
                            Override=Input.TryGetDecimal(__Fields.Balance)??0
                        },
                        Total =
                        {
                            Override = Input.TryGetDecimal(__Fields.Total)??0
                        },
                        Created =
                        {
                            At=__Created_At, By = PolymorphicIds.FromUser(__Created_By)
                        },
                        Updated =
                        {
                            At=__Updated_At
                        }
                    }
                };
                // The raw record is serialized and kept as source content beside the mapped
                // fields, together with a view URL.
                __Packet.Source.Content = Serialize(Input);
                __Packet.Source.View_Url = GetViewUrl(Input);
                yield return __Packet.Create();
            }
            //Create ArInvoicesRelatedEntityPackets
            foreach (var (Include, ParentId, TableName) in ((bool, string, string)[])
                [
                    (Include_ArInvoiceRelatedContact.IsEnabled(), ContactId, MigrationDbContextTables.ContactPacket),
                    (Include_ArInvoiceRelatedMatter.IsEnabled(), MatterId, MigrationDbContextTables.MatterPacket),
                ])
            {
                // Each enabled entry yields one link packet. Its id aggregates the invoice id with
                // the table name, so the contact link and the matter link never share an id.
                if (Include)
                {
                    var __Packet = new Frame<ArInvoiceRelatedEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(new string[] { __Id, TableName }),
                            ArInvoice = {
                            Id = __Id
                             },
                            RelatedTo = PolymorphicIds.From(ParentId, TableName),
                        }
                    };
                    yield return __Packet.CreateIfValid();
                }
            }
            // The matter is preferred over the contact as the parent. For example, with MatterId
            // null and ContactId "c1", the parent is ("c1", ContactPacket). When neither id is
            // valid, the parent is blank.
            var (__RelatedToId, __RelatedToTable) = PolymorphicIds.FirstValidOrBlank([(MatterId, MigrationDbContextTables.MatterPacket), (ContactId, MigrationDbContextTables.ContactPacket)]);
            //Create DocumentFilePacket
            if (Include_DocumentFile.IsEnabled())
            {
                // The file name comes from the reference code: "INV-7" gives "invoice_INV-7" with
                // extension ".TXT". An empty code gives just "invoice_".
                var __FileName = $"invoice_{__ReferenceCode}"; var __FileExtension = ".TXT";

                var __Packet = new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = __Id,
                        Folder =
                        {
                            RelativePath = FolderNames.InvoicesFolder()
                        },
                        File =
                        {
                            Name = __FileName,
                            Extension = __FileExtension
                        },
                        Parent = PolymorphicIds.From(__RelatedToId, __RelatedToTable),
                        Created =
                        {
                            At=__Created_At,
                            By=PolymorphicIds.FromUser(__Created_By)
                        },
                        Updated =
                        {
                            At=__Updated_At
                        }
                    }
                };
                __Packet.Source.Content = Serialize(Input);
                __Packet.Source.View_Url = GetViewUrl(Input);
                yield return __Packet.Create();
            }

            //Generate documents with CachePath
            var TemporaryCachePath_FullPath = Include_DocumentContent_CachePath.JoinPath([DocumentContentPacket.AttachmentsFolderName, ..DocumentContentPacket.FolderizeId(Input.Id), $"{Input.Id}{Constants.TXT.Extension}"]);
            // The cache path is the cache root, the attachments folder, the folderized segments of
            // Input.Id, and then Input.Id plus the TXT extension. The comparer receives the
            // created and updated timestamps along with that path.
            var __DocumentFileComparer = new DocumentFileComparer()
            {
                FullPath = TemporaryCachePath_FullPath,

                Created_At = __Created_At,
                Updated_At = __Updated_At,
            };
            Exception? __Exception = default;
            // The download runs even when the version packet is disabled. AcquireAsync returns an
            // Exception? that is kept for the steps below rather than ending the method.
            __Exception = await __DocumentFileComparer.AcquireAsync(() => __ApiClient.Invoices.DownloadAsync(Input.Id)).DefaultAwait();
            // Any frames built from the exception are keyed to the invoice id and the version
            // table. They are yielded before the version packet.
            foreach (var Item in Frame.FromExceptions(__Exception, __Id, MigrationDbContextTables.DocumentFileVersionPacket))
            {
                yield return Item;
            }
            //Create DocumentFileVersionPacket
            if (Include_DocumentFileVersion.IsEnabled())
            {
                // The content is referenced by the cached file's path, not embedded inline.
                var __Generic = new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = __Id,
                        Content =
                        {
                            FromPath=TemporaryCachePath_FullPath
                        },
                        DocumentFile =
                        {
                            Id=__Id
                        },
                        Created =
                        {
                            At=__Created_At,
                            By=PolymorphicIds.FromUser(__Created_By)
                        },
                        Updated =
                        {
                            At=__Updated_At
                        }
                    }
                };
                // WithStatus attaches the download exception, so a version packet is still yielded
                // when the download failed, carrying that failure.
                yield return __Generic.Create().WithStatus(__Exception);
            }
        }
    }
}
