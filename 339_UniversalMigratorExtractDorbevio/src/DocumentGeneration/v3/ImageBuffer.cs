/*
 * Loads page images for document generation and caches them by page, so every page is decoded at
 * most once per buffer and reused on later calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using SixLabors.ImageSharp.Processing;
using UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3
{
	internal class ImageBuffer : DisplayClass, IDisposable
	{
		public required FileBuffer FileBuffer { protected get; init; }
		protected readonly object CacheLock = new();
		/// <summary>
		/// A single PDF load fills entries for every page taken from the same file, not just the
		/// requested one.
		/// </summary>
		protected ConcurrentDictionary<Legacy.Page, ImageBufferResult> Cache { get; } = [];
		#region IDisposable Support
		private bool disposedValue;
		/// <summary>
		/// Resizes in place to a target PPI. For example, a setting of 150 and an image at 300 ppi
		/// give 0.5, so a width of 2000 becomes 1000, with height 0 keeping the aspect ratio.
		/// </summary>
		private float ScaleImage(SixLabors.ImageSharp.Image Input)
		{
			float Output = 1;
			var NewY = Input.Width;
			if (Input.Metadata is { } Metadata)
			{
				var Resolution = Metadata.HorizontalResolution;
				var UnitOriginal = Metadata.ResolutionUnits;
				var UnitNew = SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerInch;

				var UpdatedResolution = SixLabors.ImageSharp.Metadata.PixelResolutionUnitConverter.Convert(Resolution, UnitOriginal, UnitNew);

				Output = DorbevioSettings.ImagePpi / (float)UpdatedResolution;
			}

			if (Output != 1)
			{
				var NewH = NewY * Output;
				Input.Mutate(x => x.Resize((int)NewH, 0));
			}

			return Output;
		}

		public ImageBufferResult GetImage(Legacy.Page Input, DocumentSourceResult Source)
		{
			ImageBufferResult? Output = null;
			// Lock-free fast path; the second lookup inside the lock stops two threads from
			// decoding the same page.
			if (Cache.TryGetValue(Input, out var AlreadyCached))
			{
				Output = AlreadyCached;
			}
			else
			{
				lock (CacheLock)
				{
					if (Cache.TryGetValue(Input, out var AlreadyCached_LazyWrite))
					{
						Output = AlreadyCached_LazyWrite;
					}
					else
					{
						if (Source.PageMap.TryGetValue(Input, out var ExtractPath))
						{
							var File = FileBuffer.GetFile(ExtractPath);

							if (Input is Legacy.Page_Tif)
							{
								var (Image, ImageExceptions) = ImageContent.FromPath_Tif(File);
								var ImageScale = 1f;

								if (Image is not null)
								{
									ImageScale = ScaleImage(Image);
								}

								Output = new()
								{
									Image = Image,
									Exception = ImageExceptions,
									Scale = ImageScale,
									Source = ExtractPath
								};

								Cache[Input] = Output;
							}
							else if (Input is Legacy.Page_Pdf)
							{
								// Distinct page numbers, so each PDF page is rendered once even if
								// several pages map to it.
								List<int> PageNumberList = [.. Source.PathToPage_Pdf[ExtractPath].Select(x => x.PageNumber).Distinct()];
								ImageContent.FromPath_Pdf(File, PageNumberList, out var ImageLookup, out var ImageExceptionLookup);

								// Caches every page that shares this file, so later requests for
								// sibling pages hit the cache.
								foreach (var PageNumber in Source.PathToPage_Pdf[ExtractPath])
								{
									ImageLookup.TryGetValue(PageNumber.PageNumber, out var PageImageFile);
									ImageExceptionLookup.TryGetValue(PageNumber.PageNumber, out var PageImageException);

									var PageOutput = new ImageBufferResult()
									{
										Image = PageImageFile,
										Exception = PageImageException,
										Source = ExtractPath,
										Scale = 0.24f
									};

									Cache[PageNumber] = PageOutput;

									if (PageNumber == Input)
									{
										Output = PageOutput;
									}
								}
							}
						}
						else if (Source.PageMap_Missing.TryGetValue(Input, out var FailedInputResult))
						{
							List<Exception> FileNotFoundExceptions = [];
							foreach (var Path in FailedInputResult)
							{
								FileNotFoundExceptions.Add(new System.IO.FileNotFoundException($"Converted file does not exist: {Path}", Path));
							}

							throw new AggregateException(FileNotFoundExceptions);
						}
					}
				}
			}

			// Reached when the page is in neither map or is neither a TIFF nor a PDF page.
			if (Output is null)
			{
				throw new InvalidOperationException();
			}

			return Output;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					// Cached images are owned by the buffer, so results handed out become unusable
					// after disposal.
					foreach (var Image in Cache.Values)
						Image.Image?.Dispose();
				}

				disposedValue = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
