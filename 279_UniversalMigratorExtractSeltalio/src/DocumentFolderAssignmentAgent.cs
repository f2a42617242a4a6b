/*
 * Reads document folder assignment records from a cached query and, for each one, parses its
 * folder-structure JSON into a tree of named folders. The tree is merged and flattened, and one
 * document folder frame is emitted for each distinct nested path, attached to the record's parent.
 * If deserialization throws, the exception becomes warning error frames that carry the serialized
 * input, and processing continues with no folders. GetItemsAsync supplies the records,
 * ConvertItemAsync converts each one, and it calls Fix before Traverse so that duplicate sibling
 * folders collapse before paths are built.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.FolderNames;
using static UniversalMigrator.Storage.FrameExtensions;

namespace UniversalMigrator.Extract.Seltalio.Agents
{
    internal class DocumentFolderAssignmentAgent : Agent<DocumentFolderAssignmentJson, Include_Any>
    {
        public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

        public required DocumentFolderAssignmentApiQuery Cache { protected get; init; }

        public required TableNameResolver TableNames { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            DocumentFolderAssignmentJson Input,
            QueryExtractorInputContext InputContext,
            ApiClient ApiClient)
        {

            // A missing id becomes an empty string, so the aggregate folder ids still build,
            // though they then share an empty document part.
            string DocumentId = Input.Id ?? string.Empty;

            // When folder inclusion is off, the record produces no frames at all, not even JSON
            // errors.
            if (Include_DocumentFolder.IsEnabled())
            {

                (string ParentTable, string ParentId) =
                    TableNames.GetParent([Input.seltalio_docs__Record_Id__c]);

                ImmutableArray<DocumentFolderAssignmentJsonEntry>? FolderJson = default;
                // The exception is kept in a variable because C# does not allow yield return
                // inside a catch block of an iterator, so the error frames are produced after the
                // try.
                Exception? FolderJsonException = null;
                string FolderStructure = Input.seltalio_docs__Folder_Structure__c ?? string.Empty;

                try
                {
                    FolderJson = ConfiguredJsonSerializers.Default.Deserialize<ImmutableArray<DocumentFolderAssignmentJsonEntry>?>(FolderStructure);
                }
                catch (Exception ex)
                {
                    FolderJsonException = ex;
                    ex.Ignore();
                }

                IEnumerable<Frame<ErrorPacket>> Errors =
                    Frame.FromExceptions(FolderJsonException, ParentTable, ParentId, Frame =>
                    {
                        // Each error frame keeps the whole serialized input record, so the bad
                        // JSON can be inspected later.
                        Frame.Source.Content = Serialize(Input);
                        Frame.Comment = FrameComments.Warning("Invalid JSON")!;
                    });

                foreach (Frame<ErrorPacket> Error in Errors)
                {
                    yield return Error;
                }

                // If parsing failed, FolderJson is still null and Fix turns it into an empty
                // array, so no folders are emitted.
                FolderJson = Fix(FolderJson);

                List<string> FolderNameNesting = Traverse(FolderJson).ToList();
                // Distinct removes repeated joined paths that Fix could not merge, such as two
                // siblings whose names join to the same string.
                List<string> FolderNames = FolderNameNesting.Distinct().ToList();

                int BeforeEmptyFolderRemovedCount = FolderNameNesting.Count;
                int AfterEmptyFolderRemoveCount = FolderNames.Count;

                foreach (string FolderName in FolderNames)
                {
                    // The id is derived from the full joined path plus the document id, so the
                    // same path under the same document always maps to the same folder id.
                    string Uuid = Frame.HashId(FolderName);

                    Frame<DocumentFolderPacket> DocumentFolder =
                        new Frame<DocumentFolderPacket>()
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(DocumentId, Uuid),
                                Folder =
                                {
                                    RelativePath = FolderName,
                                },
                                Parent = PolymorphicIds.From(ParentTable, ParentId),
                            },
                        }.
                        Create();

                    yield return DocumentFolder;
                }

            }
        }

        /// <summary>
        /// Orders siblings by name and groups them by trimmed name, then recurses into the pooled
        /// subfolders. For example, "A " with child x and "A" with child y become one "A" holding
        /// both x and y.
        /// </summary>
        private ImmutableArray<DocumentFolderAssignmentJsonEntry>? Fix(IEnumerable<DocumentFolderAssignmentJsonEntry> Input)
        {
            var Alphabetized =
                Input.EmptyIfNull().
                OrderBy(x => x.Name).
                ToImmutableArray().
                AsEnumerable();

            ImmutableArray<DocumentFolderAssignmentJsonEntry> Merged =
                Alphabetized.GroupBy(x => x.Name?.Trim()).
                Select(x => new DocumentFolderAssignmentJsonEntry
                {
                    Name = x.Key,
                    SubFolders = Fix(
                        from y in x 
                        from z in y.SubFolders.EmptyIfNull()
                        select z)
                }).ToImmutableArray();

            int before = Alphabetized.Count();
            int after = Merged.Count();

            return Merged;
        }

        /// <summary>
        /// Walks the tree depth first and yields each folder's path before its descendants. For
        /// example, A containing B yields the joined form of [A] and then of [A, B]. A null name
        /// counts as an empty segment.
        /// </summary>
        protected IEnumerable<string> Traverse(
            ImmutableArray<DocumentFolderAssignmentJsonEntry>? Children,
            ImmutableArray<string> ParentPath)
        {
            foreach (DocumentFolderAssignmentJsonEntry Child in Children.EmptyIfNull())
            {
                string FolderName = Child.Name ?? string.Empty;
                
                ImmutableArray<string> Path =
                    [.. ParentPath, FolderName];

                string FolderNameNesting = JoinFolderName(Path);

                yield return FolderNameNesting;

                foreach (string Descendent in Traverse(Child.SubFolders, Path))
                {
                    yield return Descendent;
                }
            }
        }

        protected IEnumerable<string> Traverse(
            ImmutableArray<DocumentFolderAssignmentJsonEntry>? Children)
        {
            // Top-level folders start from an empty parent path.
            return Traverse(Children, ImmutableArray<string>.Empty);
        }

        protected override IAsyncEnumerable<DocumentFolderAssignmentJson> GetItemsAsync(
            CancellationToken Token)
        {
            // The cached query is itself the async stream of input records.
            return Cache;
        }
    }
}
