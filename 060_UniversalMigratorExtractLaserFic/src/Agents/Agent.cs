/*
 * Base for the extractor agents that read one kind of row from the legacy database and turn it
 * into migration packets. GetItemsAsync streams every TData record through the injected LegacyDb,
 * and derived agents convert each record using the static helpers here to build storage paths and
 * string IDs. The ID helpers follow one rule: a null part yields an empty string instead of a
 * partial ID. The type prefix, either a table name or a legacy type name, keeps IDs of different
 * kinds apart.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.LaserFiche.Agents;

internal abstract class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
    {
        /// <summary>
        /// Must be set at construction, because it is the source that GetItemsAsync streams from.
        /// </summary>
        public required LegacyDatabase LegacyDb { protected get; init; }


        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);


        /// <summary>
        /// Builds a folder path under the storage volume from a zero-padded ID, split into three
        /// two-digit levels plus the full number. For BlobStorageId 1234 the padded text is
        /// 00001234, which gives Volume.Path\00\00\12\00001234. A null ID, or a volume lookup that
        /// gives null, returns an empty string.
        /// </summary>
        protected static string GetBlobStoragePath(long? Blob_StorageId, long? VolumeId,
            StorageVolumeCache Volumes)
        {
            var Result = @"";

            if (Blob_StorageId is {} BlobStorageId)
            {
                if (Volumes.ById.TryGetValue(VolumeId, null) is {} Volume)
                {
                    // The format pads to at least eight digits, so the slices below never run past
                    // the end. A longer ID keeps all its digits in the last segment, and only its
                    // first six digits are split into levels.
                    var Subfolder = $"{BlobStorageId:00000000}";
                    var SubfolderA = $@"{Subfolder[..2]}\{Subfolder[2..4]}\{Subfolder[4..6]}\{Subfolder}";
                    
                    Result = Path.Combine(Volume.Path, SubfolderA);
                }
            }

            return Result;
        }
        
        /// <summary>
        /// Uses the same layout and the same empty-string cases as GetBlobStoragePath, keyed by the
        /// page storage ID.
        /// </summary>
        protected static string GetPageStoragePath(long? Page_StorageId, long? VolumeId,
            StorageVolumeCache Volumes)
        {
            var Result = @"";

            if (Page_StorageId is {} PageStorageId)
            {
                if (Volumes.ById.TryGetValue(VolumeId, null) is {} Volume)
                {
                    var Subfolder = $"{PageStorageId:00000000}";
                    var SubfolderA = $@"{Subfolder[..2]}\{Subfolder[2..4]}\{Subfolder[4..6]}\{Subfolder}";
                    
                    Result = Path.Combine(Volume.Path, SubfolderA);
                }
            }

            return Result;
        }
        
        /// <summary>
        /// Makes the same call as GetCustomFieldCategoryId, so a definition and a category with the
        /// same ParentType and number get the same string. Only the ParentType passed by the caller
        /// tells them apart.
        /// </summary>
        protected static string GetCustomFieldDefinitionId(string ParentType, long? Id) =>
            Frame.PrefixId(ParentType, Id);
    
        protected static string GetCustomFieldCategoryId(string ParentType, long? Id) =>
            Frame.PrefixId(ParentType, Id);

        /// <summary>
        /// Both IDs are needed; if either is null the result is empty rather than an ID with a
        /// missing part.
        /// </summary>
        protected static string GetCustomFieldCategoryEntryId(string ParentType, long? CustomFieldCategoryId, long? CustomFieldId)
        {
            var Result = @"";
            
            if (CustomFieldCategoryId is {} CategoryId)
            {
                if (CustomFieldId is {} FieldId)
                {
                    Result = Frame.AggregateId(ParentType, $"{CategoryId}", $"{FieldId}");
                }
            }

            return Result;
        }

        protected static string GetDocumentCategoryId(long? CustomFieldDefinitionId, string? Text)
        {
            var Result = @"";

            if (CustomFieldDefinitionId is {} DefinitionId)
            {
                // Upper-casing with the invariant culture maps texts that differ only in case to
                // one ID. Null or blank text gives an empty string.
                var TextKey = Text?.ToUpperInvariant();
                if (TextKey?.IsNotBlank() ?? false)
                {
                    Result = Frame.AggregateId(@"DocumentCategory",
                        $"{DefinitionId}",
                        TextKey);
                }
            }

            return Result;
        }

        protected static string GetCustomFieldPresetId(string ParentType, long? CustomFieldDefinitionId, string? Text)
        {
            var Result = @"";

            if (CustomFieldDefinitionId is {} DefinitionId)
            {
                var TextKey = Text?.ToUpperInvariant();
                if (TextKey?.IsNotBlank() ?? false)
                {
                    Result = Frame.AggregateId(ParentType, $"{DefinitionId}", TextKey);
                }
            }

            return Result;
        }

        /// <summary>
        /// Forwards to the tuple overload only when both parts are present, so both overloads give
        /// the same ID for the same node and version.
        /// </summary>
        protected static string GetDocumentVersionId(long? DocumentNodeId, long? VersionNumber)
        {
            var Result = @"";
            if (DocumentNodeId is { } NodeId)
            {
                if (VersionNumber is { } VersionId)
                {
                    Result = GetDocumentVersionId((NodeId, VersionId));
                }
            }

            return Result;
        }

        protected static string GetDocumentVersionId((long DocumentNodeId, long VersionNumber)? Id)
        {
            var Result = @"";
            if (Id is {} NonNullId)
            {
                Result = Frame.AggregateId(@"DocumentFileVersion",
                    $"{NonNullId.DocumentNodeId}", $"{NonNullId.VersionNumber}");
            }

            return Result;
        }
        
        protected static string GetDocumentNodeCustomFieldValueId((long DocumentNodeId, long CustomFieldDefinitionId, long FieldValueNumber)? Input)
        {
            var Result = @"";
            if (Input is {} NonNullInput)
            {
                var Id = NonNullInput;
                Result = Frame.AggregateId(@"CustomFieldValueDocumentFile",
                    $"{Id.DocumentNodeId}", $"{Id.CustomFieldDefinitionId}", $"{Id.FieldValueNumber}");
            }

            return Result;
        }

        protected static string GetDocumentVersionCustomFieldValueId((long DocumentNodeId, long DocumentNodeVersion, long LinkId, long FieldValueNumber)? Input)
        {
            var Result = @"";
            if (Input is {} Id)
            {
                Result = Frame.AggregateId(@"CustomFieldValueDocumentFileVersion",
                    $"{Id.DocumentNodeId}", $"{Id.DocumentNodeVersion}", $"{Id.LinkId}", $"{Id.FieldValueNumber}");
            }

            return Result;
        }

        protected static string GetTagId(long? Id) =>
            Frame.PrefixId(nameof(Legacy.Tag), Id);

        /// <summary>
        /// Keyed by tag and document node together, matching the composite Id of
        /// TagRelatedDocumentNode records.
        /// </summary>
        protected static string GetTagRelatedDocumentNodeId((long TagId, long DocumentNodeId)? Id)
        {
            var Result = @"";
            if (Id is {} NonNullId)
            {
                Result = Frame.PrefixId(nameof(Legacy.TagRelatedDocumentNode),
                    $"{NonNullId.TagId}", $"{NonNullId.DocumentNodeId}");
            }

            return Result;
        }

        protected static string GetDocumentNodeId(long? Id) =>
            Frame.PrefixId(nameof(Legacy.DocumentNode), Id);

        /// <summary>
        /// Takes the SID as text, matching the hex string that User records use as their Id.
        /// </summary>
        protected static string GetUserId(string Sid) =>
            Frame.PrefixId(nameof(Legacy.User), Sid);
    }
