/*
 * Builds up to three PDF versions of a document from its page images: original, annotated and
 * redacted. Synthesize_Versions works out a complete and an incomplete target path for each
 * version. It creates one FileBuffer and one ImageBuffer for all versions and runs each version
 * enabled in the options through Synthesize, in that fixed order. Synthesize reuses an existing
 * file when the comparer says it need not be acquired again. Otherwise it renders every page, adds
 * error pages for failures and saves through a temporary file. Each produced or reused version
 * gets an entry in the returned dictionary; a skipped or failed version gets none.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using Framework;
using PdfSharpCore.Pdf;
using SixLabors.ImageSharp;
using UniversalMigrator;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using FileSystem = UniversalMigrator.Extract.Dorbevio.Legacy.FileSystem;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3
{
	internal static class DocumentGenerator
	{
		/// <summary>
		/// Chooses which annotation set Synthesize applies: None for the original, All for the
		/// annotated and Redactions for the redacted version.
		/// </summary>
		private enum AnnotationType
		{
			Unknown,
			None,
			All,
			Redactions
		}

		/// <summary>
		/// Each of the three wrappers pairs a DocumentVersion with its AnnotationType, so
		/// Synthesize_Versions only chooses paths and flags.
		/// </summary>
		private static void Synthesize_Original(IDictionary<DocumentVersion, DocumentGenerationResult> Ret, DocumentFile Document, Include_DiagnosticContent_CachePath Include_DiagnosticContent, ILogger AgentLogger, bool AllowMissingPages, string Path_Complete, string Path_Incomplete, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, ImageBuffer ImageBuffer, AnnotationCache AnnotationCache)
		{
			Synthesize(Ret, Document, DocumentVersion.Original, Include_DiagnosticContent, AgentLogger, AllowMissingPages, Path_Complete, Path_Incomplete, OverwriteExisting, DocumentSource, FileBuffer, ImageBuffer, AnnotationCache, AnnotationType.None);
		}

		private static void Synthesize_Annotated(IDictionary<DocumentVersion, DocumentGenerationResult> Ret, DocumentFile Document, Include_DiagnosticContent_CachePath Include_DiagnosticContent, ILogger AgentLogger, bool AllowMissingPages, string Path_Complete, string Path_Incomplete, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, ImageBuffer ImageBuffer, AnnotationCache AnnotationCache)
		{
			Synthesize(Ret, Document, DocumentVersion.Annotated, Include_DiagnosticContent, AgentLogger, AllowMissingPages, Path_Complete, Path_Incomplete, OverwriteExisting, DocumentSource, FileBuffer, ImageBuffer, AnnotationCache, AnnotationType.All);
		}

		private static void Synthesize_Redacted(IDictionary<DocumentVersion, DocumentGenerationResult> Ret, DocumentFile Document, Include_DiagnosticContent_CachePath Include_DiagnosticContent, ILogger AgentLogger, bool AllowMissingPages, string Path_Complete, string Path_Incomplete, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, ImageBuffer ImageBuffer, AnnotationCache AnnotationCache)
		{
			Synthesize(Ret, Document, DocumentVersion.Redacted, Include_DiagnosticContent, AgentLogger, AllowMissingPages, Path_Complete, Path_Incomplete, OverwriteExisting, DocumentSource, FileBuffer, ImageBuffer, AnnotationCache, AnnotationType.Redactions);
		}

		public static IDictionary<DocumentVersion, DocumentGenerationResult> Synthesize_Versions(DocumentFile DocumentInfo, AnnotationCache Annotations, Include_DocumentContent_CachePath Include_DocumentContent_CachePath, DocumentFileAgentOptions CustomOptions, ImmutableArray<DocumentContentSourceRoot> SourceRoots, PageCache PageCache, Include_DiagnosticContent_CachePath Include_DiagnosticContent, Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath, ILogger AgentLogger)
		{
			long key = DocumentInfo.Id;
			Dictionary<DocumentVersion, DocumentGenerationResult> ret = new Dictionary<DocumentVersion, DocumentGenerationResult>();
			string original_tag = DocumentVersions.Original_Tag;
			string annotated_tag = DocumentVersions.Annotated_Tag;
			string redacted_tag = DocumentVersions.Redacted_Tag;
			// Finished files go under Synthesized_SubFolder and files with failed pages under
			// Incomplete_SubFolder. Synthesize checks both paths for a reusable file.
			string path = Include_DocumentContent_CachePath.JoinPath([DocumentVersions.Synthesized_SubFolder.ToString()]);
			string path2 = Include_DocumentContent_CachePath.JoinPath([DocumentVersions.Incomplete_SubFolder.ToString()]);
			string path_Complete = FileSystem.FileName(path, key, Extension.pdf, $"{key}", original_tag);
			string path_Incomplete = FileSystem.FileName(path2, key, Extension.pdf, $"{key}", original_tag);
			string path_Complete2 = FileSystem.FileName(path, key, Extension.pdf, $"{key}", annotated_tag);
			string path_Incomplete2 = FileSystem.FileName(path2, key, Extension.pdf, $"{key}", annotated_tag);
			string path_Complete3 = FileSystem.FileName(path, key, Extension.pdf, $"{key}", redacted_tag);
			string path_Incomplete3 = FileSystem.FileName(path2, key, Extension.pdf, $"{key}", redacted_tag);
			// Built once, so all versions share the same PageList, PageMap and PageMap_Missing.
			DocumentSourceResult DocumentSource = DocumentSourceResult.Create(DocumentInfo, PageCache, SourceRoots);
			using FileBuffer FileBuffer = FileBuffers.Create(Include_DiagnosticContent_CachePath?.TryJoinPath());
			ImageBuffer ImageBuffer = new ImageBuffer
			{
				FileBuffer = FileBuffer
			};
			// This using block ends before FileBuffer's using declaration, so the image buffer is
			// disposed before the file buffer it refers to.
			using (ImageBuffer)
			{
				if (CustomOptions.Include_DocumentVersions_Original_Synthesized)
				{
					// The overwrite flag is shared by all three versions; only the missing-pages
					// allowance differs per version.
					Synthesize_Original(ret, DocumentInfo, Include_DiagnosticContent, AgentLogger, CustomOptions.Include_DocumentVersions_Original_AllowMissingPages, path_Complete, path_Incomplete, CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite, DocumentSource, FileBuffer, ImageBuffer, Annotations);
				}
				if (CustomOptions.Include_DocumentVersions_Annotated_Synthesized)
				{
					Synthesize_Annotated(ret, DocumentInfo, Include_DiagnosticContent, AgentLogger, CustomOptions.Include_DocumentVersions_Annotated_AllowMissingPages, path_Complete2, path_Incomplete2, CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite, DocumentSource, FileBuffer, ImageBuffer, Annotations);
				}
				if (CustomOptions.Include_DocumentVersions_Redacted_Synthesized)
				{
					Synthesize_Redacted(ret, DocumentInfo, Include_DiagnosticContent, AgentLogger, CustomOptions.Include_DocumentVersions_Redacted_AllowMissingPages, path_Complete3, path_Incomplete3, CustomOptions.Include_DocumentContent_SynthesizeTo_Root_Overwrite, DocumentSource, FileBuffer, ImageBuffer, Annotations);
				}
				return ret;
			}
		}

		private static void Synthesize(IDictionary<DocumentVersion, DocumentGenerationResult> Ret, DocumentFile Document, DocumentVersion DocumentVersion, Include_DiagnosticContent_CachePath Include_DiagnosticContent, ILogger AgentLogger, bool AllowMissingPages, string Path_Complete, string Path_Incomplete, bool OverwriteExisting, DocumentSourceResult DocumentSource, FileBuffer FileBuffer, ImageBuffer ImageBuffer, AnnotationCache AnnotationCache, AnnotationType AnnotationType)
		{
			// If missing pages are not allowed and the source already reports some, the version is
			// not produced and gets no entry.
			if (!AllowMissingPages && !DocumentSource.PageMap_Missing.IsEmpty)
			{
				return;
			}
			DateTime dateTime = Document.Updated_At;
			// For annotated and redacted versions this is the Updated_At of the document's last
			// annotation of that kind, or null if there is none. For the original it is the
			// document's own date.
			DateTime? value = (AnnotationType switch
			{
				AnnotationType.All => AnnotationCache.All_ByDocument_Last.TryGetValue(Document.Id, out Annotation value3) ? ((Annotation?)value3)?.Updated_At : null, 
				AnnotationType.Redactions => AnnotationCache.Redactions_ByDocument_Last.TryGetValue(Document.Id, out Annotation value2) ? ((Annotation?)value2)?.Updated_At : null, 
				_ => dateTime, 
			});
			// The newest known date wins. A document updated at T1 with a last redaction at a
			// later T2 gives T2, so a newer redaction outdates an older file.
			dateTime = new DateTime?[2] { dateTime, value }.WhereIsNotNull().Max();
			string[] source = new string[2] { Path_Complete, Path_Incomplete };
			if (!OverwriteExisting)
			{
				// The complete path is checked before the incomplete one. The first file that need
				// not be reacquired is reported with its path, and MissingPages is not set.
				foreach (string item in source)
				{
					DocumentFileComparer? documentFileComparer = new DocumentFileComparer
					{
						Updated_At = dateTime,
						FullPath = item
					};
					if (!documentFileComparer.ShouldAcquire() && item.IsNotBlank())
					{
						Ret[DocumentVersion] = new DocumentGenerationResult
						{
							Created_At = dateTime,
							FullPath = item
						};
						return;
					}
				}
			}
			// The original version uses the empty map, so its pages never receive annotations.
			ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>> annotations = AnnotationType switch
			{
				AnnotationType.All => AnnotationCache.All_ByDocumentPage, 
				AnnotationType.Redactions => AnnotationCache.Redactions_ByDocumentPage, 
				_ => ImmutableDictionary<DocumentFilePage, ImmutableArray<Annotation>>.Empty, 
			};
			// Narrows the annotation map to the pages this document's source actually lists.
			Dictionary<DocumentFilePage, ImmutableArray<Annotation>> annotations2 = new Dictionary<DocumentFilePage, ImmutableArray<Annotation>>();
			foreach (Page item2 in DocumentSource.PageList)
			{
				if (annotations.TryGetValue(item2.DocumentPage, out ImmutableArray<Annotation> value2))
				{
					annotations2[item2.DocumentPage] = value2;
				}
			}
			// Annotated and redacted versions are produced only if at least one listed page has
			// annotations; otherwise they get no entry.
			if ((AnnotationType == AnnotationType.All || AnnotationType == AnnotationType.Redactions) && annotations2.Count == 0)
			{
				return;
			}
			PdfDocument pdfDocument = new PdfDocument();
			try
			{
				List<Image> list = new List<Image>();
				// flag decides whether the document is saved. flag2 records that any page failed
				// and stays set once set.
				bool flag = true;
				bool flag2 = false;
				foreach (Page item3 in DocumentSource.PageList)
				{
					PdfPage pdfPage = null;
					// The page's source, used both to fill the page and for the watermark.
					string source2 = DocumentSource.PageMap.TryGetValue(item3);
					Exception ex = null;
					try
					{
						ImageBufferResult result = ImageBuffer.GetImage(item3, DocumentSource);
						Exception exception = result.Exception;
						if (exception != null)
						{
							ex = exception;
						}
						else
						{
							Image image = result.Image;
							if (image != null)
							{
								if (annotations2.TryGetValue(item3.DocumentPage, out ImmutableArray<Annotation> value3))
								{
									// Redactions are burned into a clone. The clones are kept in
									// list and disposed only after the document has been saved.
									if (AnnotationType == AnnotationType.Redactions)
									{
										Image image2 = result.ApplyRedactions(image, value3);
										list.Add(image2);
										pdfPage = pdfDocument.AddPage();
										pdfPage.FromImage(image2, source2);
									}
									else
									{
										// Annotations are PDF objects, so the page must exist
										// before ApplyAnnotations adds them over the unchanged
										// image.
										pdfPage = pdfDocument.AddPage();
										pdfPage.FromImage(image, source2);
										result.ApplyAnnotations(image, value3, pdfPage);
									}
								}
								else
								{
									pdfPage = pdfDocument.AddPage();
									pdfPage.FromImage(result.Image, source2);
								}
							}
						}
					}
					catch (Exception ex2)
					{
						ex = ex2;
					}
					// An error page takes the failed page's place, so page order and count are
					// kept.
					if (ex != null)
					{
						pdfPage = pdfDocument.AddPage();
						pdfPage.FromException(ex);
						flag2 = true;
					}
					// Because flag2 stays set, the first failure cancels the whole version when
					// missing pages are not allowed. Nothing is saved and no entry is added.
					if (flag2 && !AllowMissingPages)
					{
						if (Include_DiagnosticContent.IsEnabled())
						{
							AgentLogger.Warning("Document Generation was cancelled because a page failed to generate: {DocumentVersion}", DocumentVersion);
						}
						flag = false;
						break;
					}
					pdfPage.ApplySourceWatermark(Document, item3, source2);
				}
				if (flag)
				{
					try
					{
						// Any failed page sends the file to the incomplete path.
						string FullPath = (flag2 ? Path_Incomplete : Path_Complete);
						// Saving to a temporary file first means the target path is only touched
						// by the move.
						using (TemporaryFile temporaryFile = TemporaryFile.Create())
						{
							pdfDocument.Save(temporaryFile.FullPath);
							File2.Move(temporaryFile.FullPath, FullPath, true, true);
							// Stamps the saved file with the same computed date that the reuse
							// check compares against.
							new DocumentFileComparer
							{
								Updated_At = dateTime,
								FullPath = FullPath
							}.TryApplyDates();
							Ret[DocumentVersion] = new DocumentGenerationResult
							{
								Created_At = dateTime,
								FullPath = FullPath,
								MissingPages = flag2
							};
						}
					}
					catch (Exception ex3)
					{
						// A save or move failure is swallowed, leaving this version without an
						// entry.
						ex3.Ignore();
					}
				}
				// Releases the redacted clones made for this version.
				list.Dispose();
			}
			finally
			{
				// The PDF document is disposed whether generation succeeds, is cancelled or
				// throws.
				if (pdfDocument != null)
				{
					((IDisposable)pdfDocument).Dispose();
				}
			}
		}
	}
}
