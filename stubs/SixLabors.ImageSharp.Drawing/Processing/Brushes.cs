// Stands in for SixLabors.ImageSharp.Drawing.Processing.Brushes and SolidBrush
// (SixLabors.ImageSharp.Drawing, not to be used here): a brush of one colour.
namespace SixLabors.ImageSharp.Drawing.Processing;

public static class Brushes
{
	public static SolidBrush Solid(Color Color) => new(Color);
}

public sealed class SolidBrush(Color Color)
{
	public Color Color { get; } = Color;
}
