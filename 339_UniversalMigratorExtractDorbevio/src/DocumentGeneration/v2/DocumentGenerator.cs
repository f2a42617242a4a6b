/*
 * Builds up to three PDF renditions of a document (original, annotated and redacted) from its
 * per-page source files and writes each one to a cache path. Synthesize_Versions resolves the page
 * sources once through DocumentSourceResult.Create and creates one file buffer and one PDF buffer.
 * It then calls Synthesize once for each version enabled in the options, and each call adds its
 * result to the same dictionary. Synthesize skips the work when pages are missing (unless that is
 * allowed) or when the existing file is current; otherwise it collects the annotations for the
 * document's pages, copies or rasterizes each page, and stamps a watermark on it. A page that
 * fails becomes an error page instead of stopping the document.
 */
using Framework;
using PdfSharpCore.Pdf;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Processing;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2
{
    using static UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2.DocumentGeneration;
    using UniversalMigrator.Extract.Dorbevio.Legacy;
    using UniversalMigrator.Extract.Dorbevio.Agents;
    using System.Collections.Concurrent;
    using System.Linq;
    using PdfSharpCore.Pdf;
    using SixLabors.ImageSharp;
    using PdfSharpCore.Drawing;
    using SixLabors.ImageSharp.Processing;
    using System.IO;
    using UniversalMigrator.Agents;
internal static class DocumentGenerator
    {
        /// <summary>
        /// Each wrapper fixes the version and the annotation filter: Original uses no annotations,
        /// Annotated uses all of them, and Redacted uses only redactions.
        /// </summary>
        static void Synthesize_Original(IDictionary<DocumentVersion, DocumentGenerationResult> ret, DocumentFile Document, ILogger AgentLogger, bool AllowMissingPages, String Final_Path, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, PdfDocumentBuffer PdfBuffer, AnnotationCache AnnotationCache) => Synthesize(ret, Document, DocumentVersion.Original, AgentLogger, AllowMissingPages, Final_Path, OverwriteExisting, DocumentSource, FileBuffer, PdfBuffer, AnnotationCache, AnnotationType.None);
        static void Synthesize_Annotated(IDictionary<DocumentVersion, DocumentGenerationResult> ret, DocumentFile Document, ILogger AgentLogger, bool AllowMissingPages, String Final_Path, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, PdfDocumentBuffer PdfBuffer, AnnotationCache AnnotationCache) => Synthesize(ret, Document, DocumentVersion.Annotated, AgentLogger, AllowMissingPages, Final_Path, OverwriteExisting, DocumentSource, FileBuffer, PdfBuffer, AnnotationCache, AnnotationType.All);
        static void Synthesize_Redacted(IDictionary<DocumentVersion, DocumentGenerationResult> ret, DocumentFile Document, ILogger AgentLogger, bool AllowMissingPages, String Final_Path, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, PdfDocumentBuffer PdfBuffer, AnnotationCache AnnotationCache) => Synthesize(ret, Document, DocumentVersion.Redacted, AgentLogger, AllowMissingPages, Final_Path, OverwriteExisting, DocumentSource, FileBuffer, PdfBuffer, AnnotationCache, AnnotationType.Redactions);
        /// <summary>
        /// The returned dictionary holds only the versions that were written or found current. A
        /// version that is disabled, skipped or failed has no entry, so the result can be empty.
        /// </summary>
        public static IDictionary<DocumentVersion, DocumentGenerationResult> Synthesize_Versions(DocumentFile DocumentInfo, AnnotationCache Annotations, Include_DocumentContent_CachePath Include_DocumentContent_CachePath, DocumentFileAgentOptions CustomOptions, DocumentContentSourceRoot SourceRoot, PageCache PageCache, Include_DiagnosticContent_CachePath Include_DiagnosticContent, Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath, ILogger AgentLogger)
        {
            var Document_Id = DocumentInfo.Id;
            var ret = new Dictionary<DocumentVersion, DocumentGenerationResult>();
            var DocumentVersion_Original_Tag = DocumentVersions.Original_Tag;
            var DocumentVersion_Annotated_Tag = DocumentVersions.Annotated_Tag;
            var DocumentVersion_Redacted_Tag = DocumentVersions.Redacted_Tag;
            // The three target paths differ only in the version tag joined to the document id, so
            // each version gets its own file in the same folder.
            var Final_Path_Original = FileSystem.FileName(Include_DocumentContent_CachePath.JoinPath(), Document_Id, CaseNumber.Get_Body_SubDir(), [$"{Document_Id}", DocumentVersion_Original_Tag]);
            var Final_Path_Annotated = FileSystem.FileName(Include_DocumentContent_CachePath.JoinPath(), Document_Id, CaseNumber.Get_Body_SubDir(), [$"{Document_Id}", DocumentVersion_Annotated_Tag]);
            var Final_Path_Redacted = FileSystem.FileName(Include_DocumentContent_CachePath.JoinPath(), Document_Id, CaseNumber.Get_Body_SubDir(), [$"{Document_Id}", DocumentVersion_Redacted_Tag]);
            // Page sources are resolved once here and shared by all versions, so the
            // file-existence check runs once per page rather than once per version.
            var DocumentSource = DocumentSourceResult.Create(DocumentInfo, PageCache, SourceRoot);
            // The PDF buffer is given this file buffer. Both are passed to every Synthesize call
            // and are disposed only when this method returns, after the last call.
            using var FileBuffer = FileBuffers.Create(Include_DiagnosticContent_CachePath?.TryJoinPath());
            using var PdfBuffer = new PdfDocumentBuffer() { FileBuffer = FileBuffer };
            // The calls run in this fixed order. They share ret and the buffers, but none reads
            // another's output.
            if (CustomOptions.Include_DocumentVersions_Original_Synthesized)
            {
                Synthesize_Original(ret, DocumentInfo, AgentLogger, CustomOptions.Include_DocumentVersions_Original_AllowMissingPages, Final_Path_Original, CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite, DocumentSource, FileBuffer, PdfBuffer, Annotations);
            }
            if (CustomOptions.Include_DocumentVersions_Annotated_Synthesized)
            {
                Synthesize_Annotated(ret, DocumentInfo, AgentLogger, CustomOptions.Include_DocumentVersions_Annotated_AllowMissingPages, Final_Path_Annotated, CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite, DocumentSource, FileBuffer, PdfBuffer, Annotations);
            }
            if (CustomOptions.Include_DocumentVersions_Redacted_Synthesized)
            {
                Synthesize_Redacted(ret, DocumentInfo, AgentLogger, CustomOptions.Include_DocumentVersions_Redacted_AllowMissingPages, Final_Path_Redacted, CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite, DocumentSource, FileBuffer, PdfBuffer, Annotations);
            }
            return ret;
        }
        static void Synthesize(IDictionary<DocumentVersion, DocumentGenerationResult> ret, DocumentFile Document, DocumentVersion DocumentVersion, ILogger AgentLogger, bool AllowMissingPages, String Final_Path, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, PdfDocumentBuffer PdfBuffer, AnnotationCache AnnotationCache, AnnotationType AnnotationType)
        {
            // Unless missing pages are allowed, any page without a found source file stops this
            // version before anything is written, and it gets no entry in ret.
            if (!AllowMissingPages)
            {
                if (!DocumentSource.PageMap_Missing.IsEmpty)
                {
                    return;
                }
            }
            var Final_Version = Document.Updated_At;
            {
                // For Annotated and Redacted, the newest annotation timestamp of the matching kind
                // counts toward the version date. For any other type the switch returns the
                // document's own date, so the Max below leaves it unchanged. A document with no
                // matching annotations gives null here.
                var UpdatedAt_Annotations = (AnnotationType switch
                {
                    AnnotationType.All => AnnotationCache.All_ByDocument_Last.TryGetValue(Document.Id, null)?.Updated_At,
                    AnnotationType.Redactions => AnnotationCache.Redactions_ByDocument_Last.TryGetValue(Document.Id, null)?.Updated_At,
                    _ => Final_Version,
                });
                // Nulls are dropped before Max. For example, a document updated at 10:00 with its
                // last redaction at 11:30 gets 11:30, and with no redactions it keeps 10:00.
                Final_Version = new[] { Final_Version, UpdatedAt_Annotations }.WhereIsNotNull().Max();
            }
            // The comparer pairs the computed date with the target path. ShouldAcquire decides
            // whether the file must be rebuilt, and TryApplyDates later stamps that date on the
            // written file.
            var comparer = new Storage.DocumentFileComparer() { Updated_At = Final_Version, FullPath = Final_Path, };
            if (!OverwriteExisting)
            {
                // With overwriting off and the existing file judged current, the existing path is
                // reported without rebuilding. If the path is blank, execution falls through to
                // full synthesis.
                if (!comparer.ShouldAcquire())
                {
                    if (Final_Path.IsNotBlank())
                    {
                        ret[DocumentVersion] = new()
                        {
                            Created_At = Final_Version,
                            FullPath = Final_Path
                        };
                        return;
                    }
                }
            }
            // Any type other than All or Redactions gets an empty map, so no page picks up
            // annotations and the emptiness check below does not apply.
            var Annotations_ByDocumentPage = AnnotationType switch
            {
                AnnotationType.All => AnnotationCache.All_ByDocumentPage,
                AnnotationType.Redactions => AnnotationCache.Redactions_ByDocumentPage,
                _ => ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>>.Empty,
            };
            // Keeps only annotations for pages in this document's page list; every later lookup by
            // page uses this reduced map.
            var Annotations_By_DocumentPage = new Dictionary<DocumentFilePage, ImmutableArray<Annotation>>();
            foreach (var DocumentPage in DocumentSource.PageList)
            {
                if (Annotations_ByDocumentPage.TryGetValue(DocumentPage.DocumentPage, out var Annotations_Page))
                {
                    Annotations_By_DocumentPage[DocumentPage.DocumentPage] = Annotations_Page;
                }
            }
            // An annotated or redacted version with no annotations on any page is not produced and
            // gets no result entry.
            if (AnnotationType is AnnotationType.All or AnnotationType.Redactions)
            {
                if (Annotations_By_DocumentPage.Count == 0)
                {
                    return;
                }
            }
            using var PdfDocument_Out = new PdfSharpCore.Pdf.PdfDocument();
            // Every PDF source is opened up front, with its path uppercased and the list sorted.
            // The cache maps compare keys ignoring case, so lookups with the original-case paths
            // from PageMap_Pdf still match. Load failures are kept per path and rendered later as
            // error pages.
            var (xd_Assembled_Cache, xd_Assembled_Exceptions) = LoadPdfs([.. DocumentSource.FileSystemSourcePaths_Pdf.Values.Select(x => x.ToUpperInvariant()).Order()], FileBuffer, PdfBuffer);
            // Filled only for the redacted version and keyed by source path and page number. The
            // PDF branch of the page loop reads it in place of copying the source page.
            var Raster_Redacted_Pages = new Dictionary<(String Source, Int32 PageNumber), Image>();
            if (AnnotationType == AnnotationType.Redactions)
            {
                // Only PDF pages that carry a redaction are queued for rasterizing.
                var Pages_Source = new List<(String FileSystemSourcePath, Int32 PageNumber)>();
                foreach (var (Page, FileSystemSourcePath) in DocumentSource.PageMap_Pdf)
                {
                    if (Annotations_By_DocumentPage.ContainsKey(Page.DocumentPage))
                    {
                        Pages_Source.Add((FileSystemSourcePath, Page.PageNumber));
                    }
                }
                // Page numbers are grouped by source file and sorted, so each PDF is rasterized in
                // one call covering just the pages it needs. For example, (a.pdf,3), (b.pdf,2) and
                // (a.pdf,1) give a.pdf→[1,3] and b.pdf→[2].
                var Source_Path_Pages = Pages_Source.GroupBy(x => x.FileSystemSourcePath, x => x.PageNumber).Select(G => G).ToDictionary(x => x.Key, x => x.Order().ToImmutableArray());
                foreach (var (Source_Path, PageNumbers) in Source_Path_Pages)
                {
                    // A page missing from the returned chunk finds no image in the loop below and
                    // is rendered as a not-found error page.
                    ImageContent.FromPath_Pdf(FileBuffer.GetFile(Source_Path), PageNumbers, out var Raster_Pages_Chunk, out var Task_Exceptions_Chunk);
                    foreach (var (PageNumber, Image) in Raster_Pages_Chunk)
                    {
                        Raster_Redacted_Pages[(Source_Path, PageNumber)] = Image;
                    }
                }
            }
            // Output pages follow PageList order one to one. Each iteration either adds the page
            // it built or, when ex_Expected is set, an error page in its place.
            foreach (var Page in DocumentSource.PageList)
            {
                PdfPage PdfPage = null;
                // PageMap holds only pages whose file was found and that are PDF or TIFF pages, so
                // a null path here means the page is missing.
                var FileSystemSourcePath = DocumentSource.PageMap.TryGetValue(Page, null);
                Exception ex_Expected = null;
                try
                {
                    if (Page is Page_Tif && FileSystemSourcePath.IsNotBlank())
                    {
                        var (Image, ex) = ImageContent.FromPath_Tif(FileSystemSourcePath, FileBuffer);
                        if (ex is not null)
                        {
                            ex_Expected = ex;
                        }
                        else if (Image is not null)
                        {
                            // The decoded image is cloned, so resizing, rotation and redaction act
                            // on a copy rather than on the instance FromPath_Tif returned.
                            var Image_Rasterized = Image.Clone(x => { });
                            Image_Rasterized = Image_Rasterized.ResizeDpiPoints();
                            Image_Rasterized.ApplyRotation(Page.FileSystemSourcePathRotation);
                            if (Annotations_By_DocumentPage.TryGetValue(Page.DocumentPage, out var Annotations_Page))
                            {
                                // Redactions are painted into the pixels before the page is built,
                                // while other annotations are applied to the PDF page after the
                                // image is placed.
                                if (AnnotationType == AnnotationType.Redactions)
                                {
                                    Image_Rasterized.ApplyRedactions(Annotations_Page);
                                    PdfPage = PdfDocument_Out.AddPage();
                                    PdfPage.FromImage(Image_Rasterized, FileSystemSourcePath);
                                }
                                else
                                {
                                    PdfPage = PdfDocument_Out.AddPage();
                                    PdfPage.FromImage(Image_Rasterized, FileSystemSourcePath);
                                    PdfPage.ApplyAnnotations(Annotations_Page);
                                }
                            }
                            else
                            {
                                PdfPage = PdfDocument_Out.AddPage();
                                PdfPage.FromImage(Image_Rasterized, FileSystemSourcePath);
                            }
                        }
                    }
                    else if (Page is Page_Pdf Page_Pdf && FileSystemSourcePath.IsNotBlank())
                    {
                        if (Annotations_By_DocumentPage.TryGetValue(Page.DocumentPage, out var Annotations_Page))
                        {
                            if (AnnotationType == AnnotationType.Redactions)
                            {
                                // For redactions, the page is rebuilt from its pre-rasterized
                                // image instead of being copied from the source PDF. The output
                                // page therefore holds only the redacted pixels, not the source
                                // page's objects.
                                var Source_Path_1 = DocumentSource.PageMap_Pdf.TryGetValue(Page_Pdf, null);
                                if (Source_Path_1.IsNotBlank())
                                {
                                    if (Raster_Redacted_Pages.TryGetValue((Source_Path_1, Page_Pdf.PageNumber), out var Image))
                                    {
                                        var Image_Rasterized = Image.Clone(x => { });
                                        Image_Rasterized = Image_Rasterized.ResizeDpiPoints();
                                        Image_Rasterized.ApplyRotation(Page.FileSystemSourcePathRotation);
                                        Image_Rasterized.ApplyRedactions(Annotations_Page);
                                        PdfPage = PdfDocument_Out.AddPage();
                                        PdfPage.FromImage(Image_Rasterized, null);
                                    }
                                    else
                                    {
                                        ex_Expected = new FileNotFoundException(null, Source_Path_1);
                                    }
                                }
                                else
                                {
                                    ex_Expected = new FileNotFoundException(null, Source_Path_1);
                                }
                            }
                            else
                            {
                                var Source_Path_1 = DocumentSource.PageMap_Pdf.TryGetValue(Page_Pdf, null);
                                if (Source_Path_1.IsNotBlank())
                                {
                                    // Loaded documents are checked first, then load errors; a path
                                    // in neither map gets a not-found error.
                                    if (xd_Assembled_Cache.TryGetValue(Source_Path_1, out var xd_Source))
                                    {
                                        var Page_Source = xd_Source.Pages[Page_Pdf.PageNumber - 1];
                                        // The source page is copied with a shallow annotation
                                        // copy, then rotated and overlaid with this document's
                                        // annotations.
                                        PdfPage = PdfDocument_Out.AddPage(Page_Source, PdfSharpCore.Pdf.AnnotationCopyingType.ShallowCopy);
                                        PdfPage.ApplyRotation(Page.FileSystemSourcePathRotation);
                                        PdfPage.ApplyAnnotations(Annotations_Page);
                                    }
                                    else if (xd_Assembled_Exceptions.TryGetValue(Source_Path_1, out var xd_Source_Ex))
                                    {
                                        ex_Expected = xd_Source_Ex;
                                    }
                                    else
                                    {
                                        ex_Expected = new FileNotFoundException(null, Source_Path_1);
                                    }
                                }
                                else
                                {
                                    ex_Expected = new FileNotFoundException(null, Source_Path_1);
                                }
                            }
                        }
                        else
                        {
                            var Source_Path_1 = DocumentSource.PageMap_Pdf.TryGetValue(Page_Pdf, null);
                            if (Source_Path_1.IsNotBlank())
                            {
                                if (xd_Assembled_Cache.TryGetValue(Source_Path_1, out var xd_Source))
                                {
                                    // Unannotated PDF pages are copied as they are and only
                                    // rotated; this branch also serves the Original version.
                                    var Page_Source = xd_Source.Pages[Page_Pdf.PageIndex];
                                    PdfPage = PdfDocument_Out.AddPage(Page_Source, PdfSharpCore.Pdf.AnnotationCopyingType.ShallowCopy);
                                    PdfPage.ApplyRotation(Page.FileSystemSourcePathRotation);
                                }
                                else if (xd_Assembled_Exceptions.TryGetValue(Source_Path_1, out var xd_Source_Ex))
                                {
                                    ex_Expected = xd_Source_Ex;
                                }
                                else
                                {
                                    ex_Expected = new FileNotFoundException(null, Source_Path_1);
                                }
                            }
                            else
                            {
                                ex_Expected = new FileNotFoundException(null, Source_Path_1);
                            }
                        }
                    }
                    else
                    {
                        // Reached for pages that are neither a TIFF nor a PDF page with a found
                        // source. The error reports the path recorded for the page as missing.
                        var Missing_Path = DocumentSource.PageMap_Missing.TryGetValue(Page, null);
                        ex_Expected = new FileNotFoundException(null, Missing_Path);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception thrown while building the page is turned into an error page,
                    // so one bad page does not stop the rest.
                    ex_Expected = ex;
                }
                if (ex_Expected != null)
                {
                    PdfPage = PdfDocument_Out.AddPage();
                    PdfPage.FromException(ex_Expected);
                }
                // The watermark is applied to every output page, including error pages.
                PdfPage.ApplySourceWatermark(Document, Page, FileSystemSourcePath);
            }
            {
                try
                {
                    // The PDF is written to a temporary file and moved to the final path only
                    // after Save returns, so a failed save leaves any existing file in place.
                    using var Temp_File = TemporaryFile.Create();
                    PdfDocument_Out.Save(Temp_File.FullPath);
                    File2.Move(Temp_File.FullPath, Final_Path, overwrite: true, createDirectory: true);
                    // The dates are stamped once the file is in place, and the result is recorded
                    // after that. A failure in the save, the move or the stamping leaves no entry
                    // for this version.
                    comparer.TryApplyDates();
                    ret[DocumentVersion] = new()
                    {
                        Created_At = Final_Version,
                        FullPath = Final_Path
                    };
                }
                catch (Exception ex)
                {
                    // Errors are swallowed here; the caller learns of a failure only from the
                    // missing dictionary entry.
                    ex.Ignore();
                }
            }
        }
        /// <summary>
        /// Opens each PDF through the PDF buffer and splits the outcomes into two case-insensitive
        /// maps: documents that loaded, and the exception for each path that failed.
        /// </summary>
        private static (IDictionary<string, PdfDocument>, IDictionary<string, Exception>) LoadPdfs(IEnumerable<string> Sources, FileBuffer FileBuffer, PdfDocumentBuffer PdfBuffer)
        {
            var FileBuffer_PdfBuffer_Cache = new Dictionary<String, PdfDocument>( StringComparer. InvariantCultureIgnoreCase );
            var FileBuffer_PdfBuffer_Cache_Ex = new Dictionary<String, Exception>( StringComparer. InvariantCultureIgnoreCase );
            foreach ( var Source in Sources )
            {
				try
				{
					var document = PdfBuffer.GetFile(Source);
					FileBuffer_PdfBuffer_Cache[Source] = document;
				}
				catch ( Exception ex )
				{
					FileBuffer_PdfBuffer_Cache_Ex[Source] = ex;
				}
            }
            return (FileBuffer_PdfBuffer_Cache, FileBuffer_PdfBuffer_Cache_Ex);
        }
        /// <summary>
        /// None selects no annotations, All selects every annotation and Redactions only
        /// redactions. Synthesize's switches treat any other value like None for both the date and
        /// the annotation map.
        /// </summary>
        enum AnnotationType { Unknown, None, All, Redactions, }
        /// <summary>
        /// Records where each page of a document comes from. PageMap holds every found PDF or TIFF
        /// page and PageMap_Missing holds all other pages. The per-format path maps are keyed by
        /// page or by source file id.
        /// </summary>
        private record DocumentSourceResult : DisplayRecord
        {
            public required DocumentFile Document { get; init; }
            public required ImmutableArray<Page> PageList { get; init; }
            public required ImmutableDictionary<Page, String> PageMap { get; init; }
            public required ImmutableDictionary<Int64, String> FileSystemSourcePaths_Pdf { get; init; }
            public required ImmutableDictionary<Int64, String> FileSystemSourcePaths_Tif { get; init; }
            public required ImmutableDictionary<Page_Pdf, String> PageMap_Pdf { get; init; }
            public required ImmutableDictionary<Page_Tif, String> PageMap_Tif { get; init; }
            public required ImmutableDictionary<Page, String> PageMap_Missing { get; init; }
            public static DocumentSourceResult Create(DocumentFile Document, PageCache PageCache, DocumentContentSourceRoot SourceRoot)
            {
                var DocumentId = Document.Id;
                // A document absent from the page cache is treated as having no pages, so every
                // map built below is empty.
                var Pages = PageCache.ByDocument.TryGetValue(DocumentId) ?? ImmutableArray<Page>.Empty;
                var PageMap = new Dictionary<Page, String>();
                var PageMap_Missing = new Dictionary<Page, String>();
                var PageMap_Pdf = new Dictionary<Page_Pdf, String>();
                var PageMap_Tif = new Dictionary<Page_Tif, String>();
                var FileSystemSourcePaths_Pdf = new Dictionary<Int64, String>();
                var FileSystemSourcePaths_Tif = new Dictionary<Int64, String>();
                foreach (var Page in Pages)
                {
                    var PagePath = PagePaths.Get(Page, SourceRoot);
                    var HasSource = false;
                    // An exception from the existence check is ignored, so the page counts as
                    // missing rather than failing the whole document.
                    try
                    {
                        if (File.Exists(PagePath))
                        {
                            HasSource = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                    }
                    if (HasSource)
                    {
                        if (Page is Page_Pdf Page_Pdf)
                        {
                            PageMap_Pdf[Page_Pdf] = PagePath;
                            // Pages that share a source file id collapse into one entry, and the
                            // last path written wins. This gives the set of PDF files that
                            // Synthesize opens once each.
                            FileSystemSourcePaths_Pdf[Page_Pdf.FileSystemSourcePathId] = PagePath;
                        }
                        else if (Page is Page_Tif Page_Tif)
                        {
                            PageMap_Tif[Page_Tif] = PagePath;
                            FileSystemSourcePaths_Tif[Page_Tif.FileSystemSourcePathId] = PagePath;
                        }
                        else
                        {
                            // A file that exists but belongs to a page that is neither PDF nor
                            // TIFF is still recorded as missing.
                            HasSource = false;
                        }
                    }
                    if (HasSource)
                    {
                        PageMap[Page] = PagePath;
                    }
                    else
                    {
                        PageMap_Missing[Page] = PagePath;
                    }
                }
                return new()
                {
                    Document = Document,
                    PageList = Pages,
                    PageMap = PageMap.ToImmutableDictionary(),
                    PageMap_Missing = PageMap_Missing.ToImmutableDictionary(),
                    PageMap_Pdf = PageMap_Pdf.ToImmutableDictionary(),
                    PageMap_Tif = PageMap_Tif.ToImmutableDictionary(),
                    FileSystemSourcePaths_Pdf = FileSystemSourcePaths_Pdf.ToImmutableDictionary(),
                    FileSystemSourcePaths_Tif = FileSystemSourcePaths_Tif.ToImmutableDictionary(),
                };
            }
        }
    }
}
