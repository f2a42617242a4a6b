/*
 * Produces the final document trees, passing every non-project raw tree through unchanged and
 * replacing each Worldox project tree with one cloned tree per listed document it can resolve. It
 * reads three caches: the raw trees, the path-suffix lookup over them, and the parsed projects.
 * Each clone keeps the matched document's versions but takes its id, contact, matter and folder
 * from the project.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal class ProjectDocumentFileCsvTreeCache : AsyncDictionary<string, DocumentFileCsvTree>
    {
        public required RawDocumentFileCsvTreeCache RawCache { protected get; init; }
        public required RawDocumentFileCsvTreePathPartCache RawPathCache { protected get; init; }
        public required WorldoxProjectCache ProjectCache { protected get; init; }

        protected override async IAsyncEnumerable<DocumentFileCsvTree> GetValuesAsync()
        {
            foreach (var Project in RawCache.Values)
            {
                if (Project.IsWorldoxProject() == false)
                {
                    yield return Project;
                    continue;
                }

                // A project tree with no entry in the project cache is dropped entirely; it is
                // neither passed through nor expanded.
                if (ProjectCache.ById.TryGetValue(Project, out var ProjectDocuments) == false)
                    continue;

                foreach (var Document in Expand(Project, ProjectDocuments))
                    yield return Document;
            }
        }

        private IEnumerable<DocumentFileCsvTree> Expand(DocumentFileCsvTree Project, WorldoxProject ProjectDocuments)
        {
            // Index is the entry's position in the project's list, so clone ids follow list
            // position even when earlier entries fail to resolve. Each entry's path is tried whole
            // and then by ever shorter trailing parts; a part that maps to no tree or to several
            // trees is skipped, and an entry with no unique match yields nothing.
            foreach (var (Index, DocumentPathPart) in ProjectDocuments.Documents.WithIndexes())
                foreach (var DocumentPathPart_Chunk in RawDocumentFileCsvTreePathPartCache.GetPathParts(DocumentPathPart))
                    if (RawPathCache.ByIds[DocumentPathPart_Chunk] is var Documents && Documents?.Count() == 1 && Documents?.FirstOrDefault() is DocumentFileCsvTree Document)
                    {
                        yield return Clone(Project, Document, Index);

                        // Stops at the first unique match, so the longest matching trailing path
                        // wins.
                        break;
                    }
        }

        /// <summary>
        /// The document id comes from the project id and the list index, and each version id from
        /// that document id and the version's position; for example, the third listed entry gets
        /// index 2 and its first version index 0.
        /// </summary>
        private static DocumentFileCsvTree Clone(DocumentFileCsvTree Project, DocumentFileCsvTree ProjectDocument, int Index)
        {
            var DocId = Frame.AggregateId(Project.Id, $"{Index}");
            // Folder name is the project's folder, a separator, and the project's file name, so
            // documents appear inside a folder named after the project file.
            var FolderName = new List<string>
            {
                Project.Last.Document_FolderName,
                PathPart.Separator.String(),
                Project.Last.Document_FileName
            }.ToImmutableList();

            return new DocumentFileCsvTree
            (
                DocId,
                ProjectDocument
                .All
                .WithIndexes()
                .Select(x => x.Item with
                {
                    Document_Id = DocId,
                    Document_ContactId = Project.Last.Document_ContactId,
                    Document_MatterId = Project.Last.Document_MatterId,
                    Version_Id = Frame.AggregateId(DocId, $"{x.Index}"),
                    Document_FolderName = FolderName
                })
                .ToList()
            );
        }
    }
}
