/*
 * Blacks out redaction boxes on page images by filling each annotation's rectangle with a solid
 * black brush, changing the images in place. One overload paints a given set of annotations onto a
 * single image. The other sends each annotation to a page image looked up by its page id.
 */
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.Metadata;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1;

internal static class DocumentGeneration
{
	/// <summary>
	/// Paints every annotation passed, with no IsRedaction check, inside a single Mutate call, so
	/// the caller must pass only the annotations meant for this image.
	/// </summary>
	public static void ApplyRedactions(
		SixLabors.ImageSharp.Image This,
		System.Collections.Generic.IEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.Annotation>
			Annotations)
	{
		SixLabors.ImageSharp.Drawing.Processing.SolidBrush Brush = SixLabors.ImageSharp.Drawing.Processing.Brushes
			.Solid(SixLabors.ImageSharp.Color.Black);
		void Processor(SixLabors.ImageSharp.Processing.IImageProcessingContext Context)
		{
			void Action(SixLabors.ImageSharp.Drawing.Processing.DrawingCanvas Canvas)
			{
				foreach (UniversalMigrator.Extract.Dorbevio.Legacy.Annotation Annotation in Annotations)
				{
					// Annotation positions are used directly as pixel coordinates with no scaling,
					// so they must already match the image's resolution.
					SixLabors.ImageSharp.Rectangle Rectangle = new SixLabors.ImageSharp.Rectangle()
					{
						X = Annotation.Position_Left,
						Y = Annotation.Position_Top,
						Height = Annotation.Position_Height,
						Width = Annotation.Position_Width
					};
					Canvas.Fill(Brush, Rectangle);
				}
			}

			Context.Paint(Action);
		}

		This.Mutate(Processor);
	}

	public static void ApplyRedactions(
		System.Collections.Generic.Dictionary<System.Int64, SixLabors.ImageSharp.Image> This,
		System.Collections.Generic.IEnumerable<UniversalMigrator.Extract.Dorbevio.Legacy.Annotation>
			Annotations)
	{
		SixLabors.ImageSharp.Drawing.Processing.SolidBrush Brush = SixLabors.ImageSharp.Drawing.Processing.Brushes
			.Solid(SixLabors.ImageSharp.Color.Black);
		foreach (UniversalMigrator.Extract.Dorbevio.Legacy.Annotation Annotation1 in Annotations)
		{
			// Annotations that are not redactions, or whose page id has no image in the
			// dictionary, are skipped without error; each remaining annotation triggers its own
			// Mutate on its page.
			if (Annotation1.IsRedaction && This.TryGetValue(Annotation1.DocumentPage.PageId, out SixLabors.ImageSharp.Image? PageImage))
			{
				void Processor(SixLabors.ImageSharp.Processing.IImageProcessingContext Context)
				{
					void Action(SixLabors.ImageSharp.Drawing.Processing.DrawingCanvas Canvas)
					{
						SixLabors.ImageSharp.Rectangle Rectangle = new SixLabors.ImageSharp.Rectangle()
						{
							X = Annotation1.Position_Left,
							Y = Annotation1.Position_Top,
							Height = Annotation1.Position_Height,
							Width = Annotation1.Position_Width
						};
						Canvas.Fill(Brush, Rectangle);
					}

					Context.Paint(Action);
				}

				PageImage.Mutate(Processor);
			}
		}
	}
}
