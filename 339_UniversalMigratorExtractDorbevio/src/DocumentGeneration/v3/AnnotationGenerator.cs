/*
 * Marks annotations on page images in two ways. Redactions are painted as solid black rectangles
 * into a clone of the image. Other annotations become PDF Square annotations added to a
 * PdfSharpCore page over the unchanged image. Both paths multiply annotation positions by the
 * ImageBufferResult's Scale. The PDF path also multiplies by 0.75 and flips the Y axis, because
 * PDF page coordinates start at the bottom edge.
 */
using System;
using System.Collections.Generic;
using PdfSharpCore.Pdf;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Drawing.Processing;
using SixLabors.ImageSharp.Processing;
using UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

	internal static class AnnotationGenerator
	{
		public static Image ApplyRedactions(this ImageBufferResult This, Image Image, IEnumerable<Annotation> Annotations)
		{
			SolidBrush Brush = Brushes.Solid(Color.Black);
			float Scale = This.Scale;
			// Clone leaves the input image untouched and returns a new image that the caller must
			// dispose.
			return Image.Clone(x => x.Paint(Canvas =>
			{
				foreach (Annotation i in Annotations)
                {
                	// Casting truncates fractions: Position_Left 100.6 at Scale 2 gives X 201.
                	SixLabors.ImageSharp.Rectangle position = new()
                    {
                        X = (int)(i.Position_Left * Scale),
                        Y = (int)(i.Position_Top * Scale),
                        Width = (int)(i.Position_Width * Scale),
                        Height = (int)(i.Position_Height * Scale)
                    };
                    Canvas.Fill(Brush, position);
               }
			}));
		}

		public static void ApplyAnnotations(this ImageBufferResult This, Image Image, IEnumerable<Annotation> Annotations, PdfPage Page)
		{
			_ = Page.Orientation;
			foreach (Annotation annotation in Annotations)
			{
				// On a little-endian machine the lowest-order byte of Color is taken as red, then
				// green, then blue; any higher byte is ignored.
				byte[] bytes = System.BitConverter.GetBytes(annotation.Color);
				byte r = bytes[0];
				byte g = bytes[1];
				byte b = bytes[2];
				double scale = This.Scale * 0.75;
				PdfSharpCore.Drawing.XRect position = new()
				{
					X = annotation.Position_Left * scale,
					Y = Page.Height - annotation.Position_Top * scale - annotation.Position_Height * scale,
					Width = annotation.Position_Width * scale,
					Height = annotation.Position_Height * scale
				};
				// Non-blank content and comments, joined by a newline; if both are blank the
				// description is empty.
				string description = new[] { annotation.Content, annotation.Comments }.WhereIsNotBlank().Join("\n");
				// Square annotation with a 2.0 border in black, opacity 0.7, a fill taken from the
				// annotation colour, and the author, description and created and updated dates
				// copied from the annotation.
				var pdfAnnotation = PdfDictionaryExtensions.ToAnnotation(PdfDictionaryExtensions.SetUpdatedAt(PdfDictionaryExtensions.SetCreatedAt(PdfDictionaryExtensions.SetDescription(PdfDictionaryExtensions.SetAuthor(PdfDictionaryExtensions.SetRect(PdfDictionaryExtensions.SetFillColor(PdfDictionaryExtensions.SetOpacity(PdfDictionaryExtensions.SetColor(PdfDictionaryExtensions.SetBorderStyle(PdfDictionaryExtensions.SetType(PdfDictionaryExtensions.SetId(new PdfDictionary()), PdfSharpCore.Pdf.Annotations.PdfAnnotationSubtype.Square), 2.0), 0, 0, 0), 0.7), r, g, b), new PdfRectangle(position)), annotation.Created_By), description), annotation.Created_At), annotation.Updated_At));
				Page.Annotations.Add(pdfAnnotation);
			}
		}
	}
