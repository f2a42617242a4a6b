/*
 * Turns each document-file record from the Cache query into a stream of migration packets.
 * GetItemsAsync supplies the records, and ConvertItemAsync handles each one with concurrency
 * capped at the web-request limit. When the record has a known version status, ConvertItemAsync
 * first re-fetches the full record and its version list from the API. It then yields the document
 * packet, and for each version it yields download errors, a version packet and a note. Custom
 * field values for the document and then for each version follow. The Include_ settings decide
 * which of these kinds are produced.
 */
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using MimeTypesMap;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Connectivity.Json;
using UniversalMigrator.Storage;
using System.Threading;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal class DocumentFileAgent : Agent<DocumentFileJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
    public required DocumentFileApiQuery Cache { protected get; init; }
    public required UserApiCache_ByDbName Users { protected get; init; }
    public required CabinetFolderStructureApiCache FolderStructure { protected get; init; }

    /// <summary>
    /// Each item can make several API calls (GetAsync, GetVersionsAsync and one DownloadAsync per
    /// version), so items are limited to the web-request concurrency.
    /// </summary>
    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }

    /// <summary>
    /// Convenience overload; a null Input passes null cabinet and fields, which the other overload
    /// treats as having no segments.
    /// </summary>
    protected static string GetFolderStructure(CabinetFolderStructureApiCache FolderStructure, DocumentFileJson? Input)
    {
        return GetFolderStructure(FolderStructure, Input?.FileCabinetId, Input?.Fields);
    }

    /// <summary>
    /// Builds a relative folder path from the cabinet dialog's query field names, in order, using
    /// each field's value on the document as one segment. It stops at the first blank value, so a
    /// level is never taken after a gap. For example, fields [F1, F2, F3] with values "A", "",
    /// "2020" give just ["A"].
    /// </summary>
    protected static string GetFolderStructure(CabinetFolderStructureApiCache FolderStructure, string Cabinet, ImmutableDictionary<string, DocumentFileJsonField>? Input)
    {
        LinkedList<string> Results = new();

        // An unknown cabinet leaves Cabinet_Result null, so the loop is skipped and the list stays
        // empty.
        DialogJson? Cabinet_Result = FolderStructure.ById.TryGetValue(Cabinet);

        if (Input != null && Cabinet_Result?.Query?.Fields is { } Fields)
        {
            foreach (string Name in Fields)
            {
                object? Value_Scalar = Input.TryGetValue(Name)?.GetValue();
                // Interpolating null gives an empty string, so a missing field counts as blank and
                // ends the path.
                string Value = $"{Value_Scalar}";
                if (Value.IsBlank())
                {
                    break;
                }

                Results.AddLast(Value);
            }
        }

        return FolderNames.JoinFolderName(Results);
    }

    /// <summary>
    /// Yields packets for one listed document; the order of the yields below is the order the
    /// packets are produced.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // Input may be swapped for the re-fetched record below; the listed record is kept because
        // its ContentType is the extension fallback.
        DocumentFileJson Input_Original = Input;
        // The matter parent is derived from the cabinet id alone; with one candidate,
        // FirstValidOrBlank yields either that pair or blanks.
        string _Id = GetDocumentFileId(Input.FileCabinetId, Input.Id);
        string Parent_Packet_Id;
        string Parent_Db_Table;
        (Parent_Packet_Id, Parent_Db_Table) = PolymorphicIds.FirstValidOrBlank
        (
            [(GetMatterId(Input.FileCabinetId), MigrationDbContextTables.MatterPacket)]
        );

        // Starts with the listed item as its own single version. This is the fallback when the
        // version status is Unknown (not given) or the versions call returns nothing.
        List<DocumentFileJson> Versions = new() { Input };

        // A known version status is the signal to ask the API for the full record and its version
        // history.
        if (Input.VersionStatus != DocumentFileJsonVersionStatus.Unknown)
        {
            // If the fetch returns null, the listed record is used as is.
            DocumentFileJson? Found_Version = await Context.ApiClient.DocumentFile.GetAsync(Input.FileCabinetId, Input.Id).DefaultAwait();
            Input = Found_Version ?? Input;

            // The versions call uses the re-fetched record; a null or empty result keeps the
            // single-version fallback.
            if (await Context.ApiClient.DocumentFile.GetVersionsAsync(Input).DefaultAwait() is { } Found_Versions && Found_Versions.Any())
            {
                Versions = Found_Versions.ToList();
            }
        }

        // Extension keeps any leading dot for the cache file name, while Extension_DotLess is
        // stored on the packets. For example, ".pdf" gives "pdf", and a blank value falls back to
        // the MIME type's extension.
        string Extension = Input.Fields.GetExtension();
        string Extension_DotLess = Extension;
        if (Extension_DotLess.StartsWith(".", StringComparison.CurrentCultureIgnoreCase))
        {
            Extension_DotLess = Extension_DotLess[1..];
        }
        if (Extension_DotLess.IsBlank())
        {
            Extension_DotLess = MimeTypes.GetExtension(Input_Original.ContentType);
        }

        if (Include_DocumentFile.IsEnabled())
        {
            // The folder comes from the re-fetched record's fields, not the listed one.
            string Folder = GetFolderStructure(FolderStructure, Input);

            Frame<DocumentFilePacket> Document = new()
            {
                Original =
                    {
                        Id = _Id,
                        ReferenceCode = $"{Input.Id}",
                        Folder =
                        {
                            RelativePath = Folder
                        },
                        File =
                        {
                            Name = Input.Title ?? Constants.Nothing,
                            Extension = Extension_DotLess
                        },
                        Parent = PolymorphicIds.From(Parent_Packet_Id, Parent_Db_Table),
                        Created =
                        {
                            At = Input.Fields.GetStoreDate(),
                            By = PolymorphicIds.FromUser(GetUserId_FromDbName(Input.Fields.GetStoreUser(), Users))
                        },
                        Updated =
                        {
                            At = Input.Fields.GetModDate(),
                            By = PolymorphicIds.FromUser(GetUserId_FromDbName(Input.Fields.GetModUser(), Users))
                        }
                    },
                Source =
                    {
                        Content = SerializeToString(Input),
                        View_Url = GetDocumentViewUri(Input)
                    }
            };

            yield return Document.Create();
        }

        // The API's version order is reversed before filtering. The filtered list is reused for
        // version custom fields further down, so excluded versions get no values there either.
        Versions = Include_DocumentFileVersion.Filter(Versions.AsEnumerable().Reverse()).ToList();


        foreach (DocumentFileJson Version in Versions)
        {
            DateTimeOffset? Found_LatestUpdate = Version.Fields.GetContentModDate();
            string Version_Id_RefCode = Version.Fields.GetVersionOrDefault();
            string Version_Id = GetDocumentFileVersionId(Version.FileCabinetId, Version.Id, Version_Id_RefCode);
            // The version code is parsed as a number and scaled by ten, with the cast truncating.
            // For example, "1.2" gives 12 and "2" gives 20.
            int Version_DisplayOrder = (int)(Version_Id_RefCode.Parse().AsDouble().GetValue() * 10);

            // The cache path uses the document's cabinet and folderized id, then the version id
            // plus the dotted extension, so each version gets its own file.
            string Update_FullPath = Include_DocumentContent_CachePath.JoinPath([Input.FileCabinetId ?? Constants.Nothing, .. DocumentContentPacket.FolderizeId(Input.Id), $"{Version_Id}{Extension}"]);

            // The download is passed to the comparer as a delegate rather than started here, so
            // the comparer decides whether and when it runs.
            Task<TemporaryFile> Func_DownloadAsync()
            {
                return Context.ApiClient.DocumentFile.DownloadAsync(Version);
            }

            {
                DocumentFileComparer Update_FromCache = new()
                {
                    FullPath = Update_FullPath,
                    Updated_At = Found_LatestUpdate
                };

                // AcquireAsync reports failure as a returned exception. That exception becomes
                // error packets keyed to this version, and the version packet is still yielded
                // afterward with the same content path.
                Exception? Update_Error = await Update_FromCache.AcquireAsync(Func_DownloadAsync).DefaultAwait();

                foreach (Frame<ErrorPacket> Item in Frame.FromExceptions(Update_Error, Version_Id, MigrationDbContextTables.DocumentFileVersionPacket))
                {
                    yield return Item;
                }

            }

            {
                // Created.At uses the content modification date, not the store date used for the
                // document packet.
                Frame<DocumentFileVersionPacket> Version_Result = new()
                {
                    Original =
                        {
                            Id = Version_Id,
                            DisplayOrder = Version_DisplayOrder,
                            ReferenceCode = Version_Id_RefCode,
                            Content =
                            {
                                FromPath = Update_FullPath
                            },
                            File =
                            {
                                Name = Version.Title ?? Constants.Nothing,
                                Extension = Extension_DotLess,
                            },
                            DocumentFile =
                            {
                                Id = _Id
                            },
                            Created =
                            {
                                At = Version.Fields.GetContentModDate(),
                                By = PolymorphicIds.FromUser(GetUserId_FromDbName(Version.Fields.GetStoreUser(), Users))
                            },
                            Updated =
                            {
                                At = Version.Fields.GetModDate(),
                                By = PolymorphicIds.FromUser(GetUserId_FromDbName(Version.Fields.GetModUser(), Users))
                            }
                        },
                    Source =
                        {
                            Content = SerializeToString(Version),
                            View_Url = GetVersionListUri(Input)
                        }
                };

                yield return Version_Result.Create();
            }

            if (Include_DocumentFileVersionNote.IsEnabled())
            {
                string Version_Note_Id_RefCode = Version.Fields.GetVersionComment();
                // The note reuses the version id and has that version as its parent, so there is
                // at most one note per version. It is created through CreateIfValid rather than
                // Create.
                string Version_Note_Id = Version_Id;
                Frame<NotePacket> Version_Note_Result = new()
                {
                    Original =
                        {
                            Id = Version_Note_Id,
                            Description = TextMember.FromText(Version_Note_Id_RefCode),
                            Parent = PolymorphicIds.From(Version_Note_Id, MigrationDbContextTables.DocumentFileVersionPacket),
                        }
                };

                yield return Version_Note_Result.CreateIfValid();
            }
        }

        if (Include_DocumentFileCustomFieldValue.IsEnabled())
        {
            // Only non-system fields become custom values; null Fields gives no values.
            var Values = (Input.Fields?.Values).EmptyIfNull().Where(x => x.SystemField is false).ToList();

            foreach (DocumentFileJsonField Value in Values)
            {
                string CustomFieldOwnerType = MigrationDbContextTables.DocumentFilePacket;

                // The definition id combines the owner type, the cabinet and the field name, so
                // the same field name in another cabinet gets a different definition.
                string CustomDefinitionId = GetCustomFieldDefinitionId(CustomFieldOwnerType, Input.FileCabinetId, Value.FieldName);
                string Found_Value = CustomFieldValuePacket.StringValue(Value.GetValue());
                Frame<CustomFieldValuePacket> CustomField = new()
                {
                    Original =
                        {
                            Id = Frame.AggregateId(_Id, CustomDefinitionId),
                            Value = Found_Value,
                            Parent = PolymorphicIds.From(_Id, CustomFieldOwnerType),
                            CustomFieldDefinition =
                            {
                                Id = CustomDefinitionId
                            }
                        },
                    Source =
                        {
                            Content = SerializeToString(Value)
                        }
                };

                yield return CustomField.CreateIfValid();
            }
        }

        if (Include_DocumentFileVersionCustomFieldValue.IsEnabled())
        {
            foreach (DocumentFileJson Version in Versions)
            {
                string Version_Id_RefCode = Version.Fields.GetVersionOrDefault();
                string Version_Id = GetDocumentFileVersionId(Version.FileCabinetId, Version.Id, Version_Id_RefCode);
                string CustomFieldOwnerType = MigrationDbContextTables.DocumentFileVersionPacket;

                var Values = (Version.Fields?.Values).EmptyIfNull().Where(x => x.SystemField is false).ToList();

                foreach (DocumentFileJsonField Value in Values)
                {
                    // Definitions use the document owner type and the document's cabinet, so
                    // version values share the document's field definitions. Their ids and
                    // parents, however, point at the version.
                    string CustomDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.DocumentFilePacket, Input.FileCabinetId, Value.FieldName);
                    string Found_Value = CustomFieldValuePacket.StringValue(Value.GetValue());
                    Frame<CustomFieldValuePacket> CustomField = new()
                    {
                        Original =
                            {
                                Id = Frame.AggregateId(Version_Id, CustomDefinitionId),
                                Value = Found_Value,
                                Parent = PolymorphicIds.From(Version_Id, CustomFieldOwnerType),
                                CustomFieldDefinition =
                                {
                                    Id = CustomDefinitionId
                                }
                            },
                        Source =
                            {
                                Content = SerializeToString(Value)
                            }
                    };

                    yield return CustomField.CreateIfValid();
                }
            }
        }
    }

    /// <summary>
    /// Items are streamed straight from the injected query; per-item work happens in
    /// ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
