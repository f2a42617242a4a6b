// Stands in for IronSoftware.Drawing.AnyBitmap (IronSoftware.Drawing, paid, not served): a page
// bitmap, read by the tree only through its conversion to an ImageSharp image.
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace IronSoftware.Drawing;

public sealed class AnyBitmap : IDisposable
{
	private readonly Image<Rgb24> Image;

	internal AnyBitmap(Image<Rgb24> Image)
	{
		this.Image = Image;
	}

	/// <summary>
	/// A copy of the bitmap as an ImageSharp image; the copy outlives the bitmap's disposal.
	/// </summary>
	public static implicit operator Image<Rgb24>(AnyBitmap This) => This.Image.Clone();

	public void Dispose() => Image.Dispose();
}
