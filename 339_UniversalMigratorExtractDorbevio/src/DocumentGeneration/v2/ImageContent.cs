/*
 * Loads page images for document generation. PDFs are opened with IronPdf and rendered at ImagePpi
 * into ImageSharp images keyed by page number. TIFFs are loaded with ImageSharp, optionally after
 * being copied through a FileBuffer. The TIFF loaders report failures in the returned tuple, while
 * the PDF loader signals failure through its return value.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using IronPdf;
using IronPdf.Extensions;
using IronSoftware.Drawing;
using SixLabors.ImageSharp;
using Console = System.Console;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

internal static class ImageContent
{
	public static bool FromPath_Pdf(
		System.String Path,
		System.Collections.Generic.IEnumerable<System.Int32> PageNumbers,
		out System.Collections.Generic.Dictionary<System.Int32, SixLabors.ImageSharp.Image> ImagesByPageNumber,
		out System.Collections.Generic.Dictionary<System.Int32, System.Exception> ErrorsByPageNumber)
	{
		System.Boolean ToReturn = FromPath_Pdf_Iron(Path, PageNumbers, out ImagesByPageNumber, out ErrorsByPageNumber);
		return ToReturn;
	}
	
	private static bool FromPath_Pdf_Iron(
		System.String Path,
		System.Collections.Generic.IEnumerable<System.Int32> PageNumbers,
		out System.Collections.Generic.Dictionary<System.Int32, SixLabors.ImageSharp.Image> ImagesByPageNumber,
		out System.Collections.Generic.Dictionary<System.Int32, System.Exception> ErrorsByPageNumber)
	{
		ImagesByPageNumber = new System.Collections.Generic.Dictionary<System.Int32, SixLabors.ImageSharp.Image>();
		ErrorsByPageNumber = new System.Collections.Generic.Dictionary<System.Int32, System.Exception>();
		// Any exception in the try block sets false; images rendered before the failure stay in
		// ImagesByPageNumber, so the dictionary can be partial.
		var ToReturn = true;
		try
		{
			var Density = DorbevioSettings.ImagePpi;
			System.Console.WriteLine($"Reading {Path}.");
			using IronPdf.PdfDocument IronPdfDocument = new IronPdf.PdfDocument(Path);
			var AllPageNumbersToImport = new System.Collections.Generic.List<System.Int32>();
			// A null PageNumbers means every page, numbered 1 to PageCount.
			if (PageNumbers == null)
			{
				AllPageNumbersToImport.AddRange(System.Linq.Enumerable.Range(1, IronPdfDocument.PageCount));
			}
			else
			{
				AllPageNumbersToImport.AddRange(PageNumbers);
			}
			// Pages are rendered in chunks of up to 100; page numbers are 1-based and get shifted
			// to 0-based indexes, e.g. pages 1 and 5 become indexes 0 and 4.
			foreach (var PageNumbersToImportChunk in AllPageNumbersToImport.Chunk(100))
			{
				var PageNumbersToImportIndexes = PageNumbersToImportChunk.Select(x => x - 1).ToArray();
				foreach ((var PageNumbersToImportChunkIndex, AnyBitmap Bitmap) in IronPdfDocument.ToBitmapSafe(PageNumbersToImportIndexes, Density).WithIndexes())
				{
					var Image = Bitmap.ToImageSharpImage();
					// The index is a position within the current chunk, which maps the bitmap back
					// to its page number; a repeated page number overwrites the earlier image.
					var PageNumber = PageNumbersToImportChunk[PageNumbersToImportChunkIndex];
					ImagesByPageNumber[PageNumber] = Image;
				}
			}
		}
		catch (System.Exception Exception)
		{
			Exception.Ignore();
			ToReturn = false;
		}

		return ToReturn;
	}

	public static (SixLabors.ImageSharp.Image? Image, System.Exception? Exception) FromPath_Tif(
		System.String Path,
		FileBuffer FileBuffer)
	{
		// Errors from copying through the buffer are caught and returned like load errors, so this
		// overload does not throw.
		var ToReturn = ((SixLabors.ImageSharp.Image?)null, (System.Exception?)null);
		try
		{
			ToReturn = ImageContent.FromPath_Tif(FileBuffer.GetFile(Path));
		}
		catch (System.Exception Exception)
		{
			ToReturn = (null, Exception);
		}

		return ToReturn;
	}

	public static (SixLabors.ImageSharp.Image? Image, System.Exception? Exception) FromPath_Tif(
		System.String Path)
	{
		SixLabors.ImageSharp.Image? Image = null;
		System.Exception? Exception = null;
		try
		{
			// A missing file is returned as a FileNotFoundException in the tuple rather than
			// thrown; on success Exception stays null.
			if (System.IO.File.Exists(Path))
			{
				Image = ImageContent.Image_Load(Path);
			}
			else
			{
				Exception = new System.IO.FileNotFoundException("File not found: " + Path, Path);
			}
		}
		catch (System.Exception Exception_Thrown)
		{
			Exception = Exception_Thrown;
		}

		return (Image, Exception);
	}

	private static SixLabors.ImageSharp.Image Image_Load(System.String Path)
	{
		System.Console.WriteLine($"Loading {Path} into memory...");
		SixLabors.ImageSharp.Image Image = SixLabors.ImageSharp.Image.Load(Path);
		return Image;
	}
}
