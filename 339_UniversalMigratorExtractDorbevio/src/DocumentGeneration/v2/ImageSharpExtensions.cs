/*
 * Extension helpers that turn IronSoftware bitmaps into ImageSharp images and prepare page images
 * for PDF layout. They apply a stored page rotation, scale pixel sizes to 72-per-inch points from
 * the image's resolution metadata, and wrap the result as a MigraDoc image source.
 */
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;


namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v2;

internal static class ImageSharpExtensions
{
	public static SixLabors.ImageSharp.Image ToImageSharpImage(
		this IronSoftware.Drawing.AnyBitmap This,
		System.Boolean Dispose = true)
	{
		// The assignment uses AnyBitmap's implicit conversion to Image<Rgb24>; the source bitmap
		// is then disposed unless Dispose is false, so callers must not use it afterwards.
		SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgb24> ToReturn = This;
		if (Dispose)
		{
			This.Dispose();
		}

		return ToReturn;
	}

	private static System.Collections.Immutable.ImmutableArray<SixLabors.ImageSharp.Image> ToImageSharpImage(
		this System.Collections.Generic.IEnumerable<IronSoftware.Drawing.AnyBitmap> This,
		System.Boolean Dispose = true)
	{
		System.Collections.Immutable.ImmutableArray<SixLabors.ImageSharp.Image>
			ToReturn =
				System.Collections.Immutable.ImmutableArray.ToImmutableArray(This.Select(x => x.ToImageSharpImage(Dispose)));
		return ToReturn;
	}

	public static void ApplyRotation(
		this SixLabors.ImageSharp.Image This,
		UniversalMigrator.Extract.Dorbevio.Legacy.PageRotation Rotation)
	{
		switch (Rotation)
		{
			// None, Rotate_360 and any value not listed leave the image untouched; the other cases
			// rotate it in place.
			case Legacy.PageRotation.None:
				break;
			case Legacy.PageRotation.Rotate_90:
				{
					var Mode = SixLabors.ImageSharp.Processing.RotateMode.Rotate90;
					This.Mutate(x => x.Rotate(Mode));
					break;
				}
			case Legacy.PageRotation.Rotate_180:
				{
					var Mode = SixLabors.ImageSharp.Processing.RotateMode.Rotate180;
					This.Mutate(x => x.Rotate(Mode));
					break;
				}
			case Legacy.PageRotation.Rotate_270:
				{
					var Mode = SixLabors.ImageSharp.Processing.RotateMode.Rotate270;
					This.Mutate(x => x.Rotate(Mode));
					break;
				}
			case Legacy.PageRotation.Rotate_360:
				break;
		}
	}

	public static SixLabors.ImageSharp.Image ResizeDpiPoints(
		this SixLabors.ImageSharp.Image This)
	{
		var OriginalHpixels = (System.Double)This.Width;
		var OriginalVpixels = (System.Double)This.Height;
		// With no metadata, or with a resolution unit other than the three handled, the image
		// keeps its pixel size.
		System.Double NewH = OriginalHpixels;
		System.Double NewV = OriginalVpixels;
		SixLabors.ImageSharp.Metadata.ImageMetadata Metadata1 = This.Metadata;
		if (Metadata1 != null)
		{
			if (Metadata1.ResolutionUnits == SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerInch)
			{
				// Example: a 2550 px wide image at 300 pixels per inch becomes 2550 * 72 / 300 =
				// 612 points wide.
				NewH = OriginalHpixels * DorbevioSettings.PdfPpi / Metadata1.HorizontalResolution;
				NewV = OriginalVpixels * DorbevioSettings.PdfPpi / Metadata1.VerticalResolution;
			}
			else if (Metadata1.ResolutionUnits == SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerCentimeter)
			{
				// Per-centimetre and per-metre resolutions are first turned into per-inch values
				// by multiplying by 2.54 and 0.0254.
				NewH = OriginalHpixels * DorbevioSettings.PdfPpi / (Metadata1.HorizontalResolution * 2.54);
				NewV = OriginalVpixels * DorbevioSettings.PdfPpi / (Metadata1.VerticalResolution * 2.54);
			}
			else if (Metadata1.ResolutionUnits == SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerMeter)
			{
				NewH = OriginalHpixels * DorbevioSettings.PdfPpi / (Metadata1.HorizontalResolution * 0.0254);
				NewV = OriginalVpixels * DorbevioSettings.PdfPpi / (Metadata1.VerticalResolution * 0.0254);
			}
		}

		// Sizes are truncated to integers, and Clone leaves the original untouched, returning a
		// new image the caller owns.
		SixLabors.ImageSharp.Image Processed = This.Clone(x => { x.Resize((System.Int32)NewH, (System.Int32)NewV); });
		return Processed;
	}

	public static MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.IImageSource
		ToImageSource(
			this SixLabors.ImageSharp.Image This)
	{
		ImageSharpImageSource ToReturn = new ImageSharpImageSource(This);
		return ToReturn;
	}
}
