/*
 * Produces the original, annotated and redacted PDF versions of one document and returns the path
 * and timestamp of each version that is available. Each version has a timestamp: the document's
 * Updated_At, or for annotated and redacted, the Updated_At of the last matching annotation. A
 * cached file is reused when its last-write time equals that timestamp and overwriting is off. Any
 * other version that is enabled is rebuilt from page images loaded once and shared, and after
 * saving, the file's write time is set to the timestamp. That step lets the next run recognise the
 * file as current.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1;
using System.Collections.Generic;
using Framework;
using PdfSharpCore;
using PdfSharpCore.Pdf.IO;
using UniversalMigrator.Extract.Dorbevio.Agents;

#nullable enable

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1
{
    internal static class DocumentGenerator
    {
        /// <summary>
        /// Returns only the versions that have a file path; the dictionary is empty if none do.
        /// </summary>
        public static IDictionary<DocumentVersion, DocumentGenerationResult> Synthesize_Versions(
            DocumentFile DocumentInfo, AnnotationCache Annotations,
            Include_DocumentContent_CachePath Include_DocumentContent_CachePath,
            DocumentFileAgentOptions CustomOptions, DocumentContentSourceRoot SourceRoot,
            PageCache PageCache, Include_DiagnosticContent_CachePath Include_DiagnosticContent,
            ILogger? Logger)
        {
            var docId = DocumentInfo.Id;
            var results = new Dictionary<DocumentVersion, DocumentGenerationResult>();

            var baseOriginalPdfTag = DocumentVersions.Original_Tag;
            var baseAnnotatedPdfTag = DocumentVersions.Annotated_Tag;
            var baseRedactedPdfTag = DocumentVersions.Redacted_Tag;

            var originalTime = DocumentInfo.Updated_At;
            // If the document has no annotations, the annotated version uses the document's own
            // Updated_At as its timestamp.
            var annotatedTime = Annotations.All_ByDocument_Last.TryGetValue(docId)?.Updated_At ?? DocumentInfo.Updated_At;
            var redactedTime = Annotations.Redactions_ByDocument_Last.TryGetValue(docId)?.Updated_At ?? DocumentInfo.Updated_At;

            // All three names are built from the same cache path and document id and differ only
            // by their version tag.
            var originalPdfFileName = Include_DocumentContent_CachePath.JoinPath()
                .FileName(docId, ".pdf", docId.ToString(), baseOriginalPdfTag);
            var annotatedPdfFileName = Include_DocumentContent_CachePath.JoinPath()
                .FileName(docId, ".pdf", docId.ToString(), baseAnnotatedPdfTag);
            var redactedPdfFileName = Include_DocumentContent_CachePath.JoinPath()
                .FileName(docId, ".pdf", docId.ToString(), baseRedactedPdfTag);
            
            var originalPdf = "";
            var annotatedPdf = "";
            var redactedPdf = "";
            
            // A cached file counts as current only on an exact match of its write time. Any edit
            // to the file, or a newer annotation, makes the times differ and forces a rebuild.
            if (originalPdf.IsBlank() && CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite == false
                    && File.Exists(originalPdfFileName) && File.GetLastWriteTime(originalPdfFileName) == originalTime)
            {
                originalPdf = originalPdfFileName;
            }
            if (annotatedPdf.IsBlank() && CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite == false
                    && File.Exists(annotatedPdfFileName) && File.GetLastWriteTime(annotatedPdfFileName) == annotatedTime)
            {
                annotatedPdf = annotatedPdfFileName;
            }
            if (redactedPdf.IsBlank() && CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite == false
                    && File.Exists(redactedPdfFileName) && File.GetLastWriteTime(redactedPdfFileName) == redactedTime)
            {
                redactedPdf = redactedPdfFileName;
            }

            var synthesizeOriginal =
                originalPdf.IsBlank() && CustomOptions.Include_DocumentVersions_Original_Synthesized;
            // The annotated and redacted versions are built only when the document has annotations
            // or redactions. Otherwise those versions are left out of the results.
            var synthesizeAnnotated =
                annotatedPdf.IsBlank() && CustomOptions.Include_DocumentVersions_Annotated_Synthesized
                && Annotations.All_ByDocument.ContainsKey(docId);
            var synthesizeRedacted =
                redactedPdf.IsBlank() && CustomOptions.Include_DocumentVersions_Redacted_Synthesized
                && Annotations.Redactions_ByDocument.ContainsKey(docId);

            if (synthesizeOriginal || synthesizeAnnotated || synthesizeRedacted)
            {
                // A document with no cached pages is treated as having an empty page list instead
                // of failing.
                var Pages = PageCache.ByDocument.TryGetValue(docId) ?? ImmutableArray<Page>.Empty;
                var TifPages = PageCache.ByDocument_Tif.TryGetValue(docId) ?? ImmutableArray<Page_Tif>.Empty;
                var PdfPages = PageCache.ByDocument_Pdf.TryGetValue(docId) ?? ImmutableArray<Page_Pdf>.Empty;
                    
                // The first argument is true only when none of the three versions allows missing
                // pages.
                ImageContent.FromPages(
                    (CustomOptions.Include_DocumentVersions_Original_AllowMissingPages
                        || CustomOptions.Include_DocumentVersions_Annotated_AllowMissingPages
                        || CustomOptions.Include_DocumentVersions_Redacted_AllowMissingPages) == false, 
                    Logger, 
                    TifPages, 
                    PdfPages, SourceRoot.Tif_Root, SourceRoot.Pdf_Root,
                    out var DocPageImages, out var DocPageImageErrors);

                // If any page has no loaded image, each version that does not allow missing pages
                // is dropped. The versions that remain continue, and their failed pages become
                // error pages with text.
                if (Pages.Where(x => !DocPageImages.ContainsKey(x.DocumentPage.PageId)).ToList().IsNotEmpty())
                {
                    if (CustomOptions.Include_DocumentVersions_Original_AllowMissingPages == false)
                    {
                        synthesizeOriginal = false;
                    }
                    if (CustomOptions.Include_DocumentVersions_Annotated_AllowMissingPages == false)
                    {
                        synthesizeAnnotated = false;
                    }
                    if (CustomOptions.Include_DocumentVersions_Redacted_AllowMissingPages == false)
                    {
                        synthesizeRedacted = false;
                    }
                }

                // Each version builds and disposes its own PdfDocument from the shared images. If
                // saving fails or an exception is thrown, the path stays blank, so that version is
                // left out of the results.
                if (synthesizeOriginal)
                {
                    try
                    {
                        Pages.ToPdfDocument(DocPageImages, DocPageImageErrors, out var docPages, out var pages);
                        if (docPages.TrySave(originalPdfFileName))
                        {
                            originalPdf = originalPdfFileName;
                            // Setting the write time to the version's timestamp is what makes the
                            // cache check at the top match on the next run.
                            File.SetLastWriteTime(originalPdf, originalTime);
                        }
                        docPages.Dispose();
                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                        Logger?.Error(ex);
                    }
                }

                if (synthesizeAnnotated && Annotations.All_ByDocument.TryGetValue(docId, out var allNotes))
                {
                    try
                    {
                        Pages.ToPdfDocument(DocPageImages, DocPageImageErrors, out var docPages, out var pages);
                        pages.ApplyAnnotations(allNotes);
                        if (docPages.TrySave(annotatedPdfFileName))
                        {
                            annotatedPdf = annotatedPdfFileName;
                            File.SetLastWriteTime(annotatedPdf, annotatedTime);
                        }
                        docPages.Dispose();
                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                        Logger?.Error(ex);
                    }
                }

                if (synthesizeRedacted && Annotations.Redactions_ByDocument.TryGetValue(docId, out var redactions))
                {
                    try
                    {
                        // Redaction runs after the original and annotated documents have already
                        // been saved, so whatever ApplyRedactions does to the shared DocPageImages
                        // cannot reach those two files.
                        DocumentGeneration.ApplyRedactions(DocPageImages, redactions);
                        Pages.ToPdfDocument(DocPageImages, DocPageImageErrors, out var docPages, out var pages);
                        if (docPages.TrySave(redactedPdfFileName))
                        {
                            redactedPdf = redactedPdfFileName;
                            File.SetLastWriteTime(redactedPdf, redactedTime);
                        }
                        docPages.Dispose();
                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                        Logger?.Error(ex);
                    }
                }

                // The images are shared by all three versions, so they are disposed only once,
                // after the last version is built.
                foreach (var img in DocPageImages.Values)
                {
                    img.Dispose();
                }
            }

            // A path here is either a reused cached file or one saved on this run. In both cases
            // Created_At is the version's timestamp.
            if (originalPdf.IsNotBlank())
            {
                results[DocumentVersion.Original] = new DocumentGenerationResult()
                {
                    FullPath = originalPdf,
                    Created_At = originalTime
                };
            }
            if (annotatedPdf.IsNotBlank())
            {
                results[DocumentVersion.Annotated] = new DocumentGenerationResult()
                {
                    FullPath = annotatedPdf,
                    Created_At = annotatedTime
                };
            }
            if (redactedPdf.IsNotBlank())
            {
                results[DocumentVersion.Redacted] = new DocumentGenerationResult()
                {
                    FullPath = redactedPdf,
                    Created_At = redactedTime
                };
            }
            
            return results;
        }
    }
}
