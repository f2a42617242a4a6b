using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using SixLabors.ImageSharp.PixelFormats;

// The project's own helpers that the files place in PdfSharpCore's and ImageSharp's namespaces;
// neither package holds them.
namespace PdfSharpCore
{
	internal static class Compatibility
	{
		/// <summary>
		/// Lets PdfSharpCore read images from files and streams through ImageSharp, where no image
		/// reader has been set.
		/// </summary>
		public static void Activate()
		{
			ImageSource.ImageSourceImpl ??= new PdfSharpCore.Utils.ImageSharpImageSource<Rgba32>();
		}
	}
}

namespace PdfSharpCore.Pdf.Annotations
{
	/// <summary>
	/// The annotation kinds that the generators write (the PDF /Subtype names).
	/// </summary>
	internal enum PdfAnnotationSubtype
	{
		Text,
		Square,
	}
}

namespace SixLabors.ImageSharp.Metadata
{
	internal static class PixelResolutionUnitConverter
	{
		/// <summary>
		/// A resolution in one unit given in another (e.g. 100 pixels per centimetre is 254 pixels
		/// per inch); an aspect ratio has no unit, so it stays as it is.
		/// </summary>
		public static double Convert(double Value, PixelResolutionUnit From, PixelResolutionUnit To)
		{
			static double PerInch(PixelResolutionUnit Unit) => Unit switch
			{
				PixelResolutionUnit.PixelsPerCentimeter => 2.54,
				PixelResolutionUnit.PixelsPerMeter => 0.0254,
				_ => 1,
			};

			if (From == PixelResolutionUnit.AspectRatio || To == PixelResolutionUnit.AspectRatio)
				return Value;

			return Value * PerInch(From) / PerInch(To);
		}
	}
}
