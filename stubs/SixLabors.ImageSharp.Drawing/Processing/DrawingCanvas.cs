// Stands in for SixLabors.ImageSharp.Drawing.Processing.DrawingCanvas and Paint
// (SixLabors.ImageSharp.Drawing, not to be used here): solid rectangle fills, painted in order over
// the image's pixels (no blending, no anti-aliasing).
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;
using SixLabors.ImageSharp.Processing.Processors;

namespace SixLabors.ImageSharp.Drawing.Processing;

/// <summary>
/// Collects the fills of one <see cref="PaintExtensions.Paint"/> call.
/// </summary>
public sealed class DrawingCanvas
{
	internal List<(SolidBrush Brush, Rectangle Rectangle)> Fills { get; } = [];

	internal DrawingCanvas()
	{
	}

	/// <summary>
	/// Fills the rectangle with the brush's colour; the part outside the image is left out.
	/// </summary>
	public void Fill(SolidBrush Brush, Rectangle Rectangle) => Fills.Add((Brush, Rectangle));
}

public static class PaintExtensions
{
	/// <summary>
	/// Runs the action on a canvas, then paints what it drew onto the image.
	/// </summary>
	public static IImageProcessingContext Paint(this IImageProcessingContext This, Action<DrawingCanvas> Action)
	{
		var Canvas = new DrawingCanvas();
		Action(Canvas);

		return This.ApplyProcessor(new FillProcessor(Canvas.Fills));
	}

	private sealed class FillProcessor(List<(SolidBrush Brush, Rectangle Rectangle)> Fills) : IImageProcessor
	{
		public IImageProcessor<TPixel> CreatePixelSpecificProcessor<TPixel>(Configuration Configuration, Image<TPixel> Source, Rectangle SourceRectangle)
			where TPixel : unmanaged, IPixel<TPixel> => new FillProcessor<TPixel>(Fills, Source);
	}

	private sealed class FillProcessor<TPixel>(List<(SolidBrush Brush, Rectangle Rectangle)> Fills, Image<TPixel> Source) : IImageProcessor<TPixel>
		where TPixel : unmanaged, IPixel<TPixel>
	{
		public void Execute()
		{
			foreach (var (Brush, Target) in Fills)
			{
				var Area = Rectangle.Intersect(Target, Source.Bounds());
				if (Area.Width <= 0 || Area.Height <= 0)
					continue;

				var Pixel = Brush.Color.ToPixel<TPixel>();
				Source.ProcessPixelRows(Accessor =>
				{
					for (var Y = Area.Top; Y < Area.Bottom; Y++)
						Accessor.GetRowSpan(Y).Slice(Area.Left, Area.Width).Fill(Pixel);
				});
			}
		}

		public void Dispose()
		{
		}
	}
}
