using static MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource;
using SixLabors.ImageSharp;
using ns = SixLabors.ImageSharp;
using ns2 = SixLabors.ImageSharp.Formats.Bmp;
using ns3 = SixLabors.ImageSharp.Formats.Jpeg;

namespace UniversalMigrator.Extract.Dorbevio;

/// <summary>
/// Adapts an ImageSharp image for MigraDoc; width and height are read once at construction.
/// </summary>
public class ImageSharpImageSource(ns.Image Image) : IImageSource
{
	public ns.Image Image { get; } = Image;

	public int Width { get; } = Image.Width;

	public int Height { get; } = Image.Height;

	/// <summary>
	/// The random GUID gives every instance a distinct name.
	/// </summary>
	public string Name { get; } = "base64:" + Guid.NewGuid().ToString("N");

	public bool Transparent { get; } = false;

	public void SaveAsJpeg(MemoryStream ms)
	{
		Image.SaveAsJpeg(ms, new ns3::JpegEncoder
		{
			// The ImageSharp that the build uses keeps the metadata and writes the scan interleaved
			// without being told, so the SkipMetadata = false and Interleaved = true of a later
			// version are left out.
			ColorType = ns3::JpegColorType.YCbCrRatio420,
		});
	}

	public void SaveAsPdfBitmap(MemoryStream ms)
	{
		// 32 bits per pixel keeps an alpha channel in the bitmap for PDF output.
		Image.Save(ms, new ns2::BmpEncoder
		{
			BitsPerPixel = ns2::BmpBitsPerPixel.Pixel32
		});
	}
}
